/*
 * Marks the element metadata the user picked as the copy source by storing it on the storage
 * manager, where PasteStylesCommand reads it later. Only element metadata contexts are accepted,
 * and then the base checks apply.
 */
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
    public class CopyStylesCommand : VsbCommandBase
    {
        public CopyStylesCommand()
            : base(CommandID.CopyStyles)
        {
        }

        public override bool CanExecute(object context)
        {
            if (!(context is VsbElementMetadata))
            {
                return false;
            }

            return base.CanExecute(context);
        }

        protected override bool ExecuteCore(object context)
        {
            VSBApplication.Instance.StorageManager.CopiedStyleRootMetadata = context as VsbElementMetadata;
            return true;
        }
    }
}
