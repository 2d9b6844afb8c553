/*
 * Base for view models that raise PropertyChanged notifications and track, with a nesting counter,
 * whether history recording is currently suspended.
 */
namespace VisualStyleBuilder.Design
{
    using Telerik.WinControls;
    using System;
    using System.ComponentModel;

    public class ViewModelBase : DisposableObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Counts outstanding suspensions; recording counts as enabled only while this is zero.
        /// </summary>
        private byte historyRecordingSuspendCount;

        [Browsable(false)]
        public bool HistoryRecordingEnabled
        {
            get 
            { 
                return historyRecordingSuspendCount == 0;
            }
            // Setting false twice needs setting true twice before recording is enabled again;
            // setting true at zero changes nothing.
            set
            {
                if (value == false)
                {
                    ++historyRecordingSuspendCount;
                }
                else if(historyRecordingSuspendCount > 0)
                {
                    --historyRecordingSuspendCount;
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Null or empty names are dropped, so this method never raises a whole-object change
            // notice.
            if (String.IsNullOrEmpty(propertyName))
            {
                return;
            }

            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
