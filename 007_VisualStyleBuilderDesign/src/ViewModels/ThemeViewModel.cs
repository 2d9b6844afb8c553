using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Telerik.WinControls;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// The designer's model of the theme being edited: the metadata of every previewable control,
    /// the repository items (those of the designer's theme) with their row models, and the states
    /// of the selected item.
    /// </summary>
    public class ThemeViewModel : ViewModelBase, IVsbMessageListener
    {
        private List<VsbControlMetadata> controlMetadataList;
        private readonly BindingList<RepositoryItemViewModelBase> repositoryBindingList = new BindingList<RepositoryItemViewModelBase>();
        private readonly ItemStateListViewModel itemStateList = new ItemStateListViewModel();
        private readonly List<StyleRepository> detachedRepository = new List<StyleRepository>();
        private string filteredRepositoryOptions = ElementRepositoryOptions.All;

        /// <summary>
        /// One metadata per control metadata class of the designer, in display order; made on first use.
        /// </summary>
        public List<VsbControlMetadata> ControlMetadataList
        {
            get
            {
                if (this.controlMetadataList == null)
                {
                    this.controlMetadataList = CreateControlMetadataList();
                }

                return this.controlMetadataList;
            }
        }

        public IEnumerable<VsbItemMetadata> ControlMetadata
        {
            get
            {
                foreach (VsbControlMetadata metadata in this.ControlMetadataList)
                {
                    yield return metadata;
                }
            }
        }

        /// <summary>
        /// The repository items of the designer's theme.
        /// </summary>
        public List<StyleRepository> Repository
        {
            get
            {
                Theme theme = ThemeRepository.FindTheme(VSBApplication.Instance.DummyThemeName);
                return theme != null ? theme.Repositories : this.detachedRepository;
            }
        }

        public BindingList<RepositoryItemViewModelBase> RepositoryBindingList
        {
            get { return this.repositoryBindingList; }
        }

        public ItemStateListViewModel ItemStateList
        {
            get { return this.itemStateList; }
        }

        /// <summary>
        /// The repository item types the selected element accepts (comma separated).
        /// </summary>
        public string FilteredRepositoryOptions
        {
            get { return this.filteredRepositoryOptions; }
            set
            {
                if (this.filteredRepositoryOptions != value)
                {
                    this.filteredRepositoryOptions = value;
                    this.OnPropertyChanged("FilteredRepositoryOptions");
                }
            }
        }

        /// <summary>
        /// Every element of every item in every control's metadata tree (each has its item as
        /// parent), parent items' elements first.
        /// </summary>
        public IEnumerable<VsbElementMetadata> EnumElementMetadata()
        {
            foreach (VsbControlMetadata control in this.ControlMetadataList)
            {
                foreach (VsbElementMetadata metadata in EnumTree(control))
                {
                    yield return metadata;
                }
            }
        }

        private static IEnumerable<VsbElementMetadata> EnumTree(VsbItemMetadata item)
        {
            foreach (VsbElementMetadata element in item.ChildElementInfos)
            {
                yield return element;
            }

            foreach (VsbItemMetadata child in item.ChildItemInfos)
            {
                foreach (VsbElementMetadata metadata in EnumTree(child))
                {
                    yield return metadata;
                }
            }
        }

        /// <summary>
        /// Rebuilds the repository rows from the repository and the state list from the selection.
        /// </summary>
        public void Refresh()
        {
            this.repositoryBindingList.RaiseListChangedEvents = false;
            this.repositoryBindingList.Clear();
            foreach (StyleRepository item in this.Repository)
            {
                this.repositoryBindingList.Add(RepositoryItemViewModelFactory.CreateRepositoryItemModel(item));
            }

            this.repositoryBindingList.RaiseListChangedEvents = true;
            this.repositoryBindingList.ResetBindings();
            this.itemStateList.RefreshItemStateFilter();
            this.OnPropertyChanged("Repository");
        }

        void IVsbMessageListener.ProcessMessage(VsbMessage message)
        {
            if (message.Id == VsbMessageType.ThemedControlLoaded)
            {
                this.Refresh();
            }
            else if (message.Id == VsbMessageType.SelectedStateChanged)
            {
                this.itemStateList.RefreshItemStateFilter();
            }
        }

        /// <summary>
        /// Creates each concrete control metadata class of this assembly (they have no-argument
        /// constructors); one whose preview control cannot be built is reported and left out.
        /// </summary>
        private static List<VsbControlMetadata> CreateControlMetadataList()
        {
            List<VsbControlMetadata> list = new List<VsbControlMetadata>();
            foreach (Type type in typeof(ThemeViewModel).Assembly.GetTypes())
            {
                if (!typeof(VsbControlMetadata).IsAssignableFrom(type) || type.IsAbstract || type.ContainsGenericParameters ||
                    type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                {
                    continue;
                }

                try
                {
                    list.Add((VsbControlMetadata)Activator.CreateInstance(type, true));
                }
                catch (TargetInvocationException ex)
                {
                    Console.Error.WriteLine("Control metadata " + type.Name + " left out: " + ex.InnerException);
                }
            }

            list.Sort((a, b) => string.Compare(a.DisplayText, b.DisplayText, StringComparison.OrdinalIgnoreCase));
            return list;
        }
    }
}
