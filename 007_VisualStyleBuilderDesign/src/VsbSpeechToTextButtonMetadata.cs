/*
 * Provides the RadSpeechToTextButton preview, whose SpeechRecognizerCreator yields a
 * DemoSpeechRecognizer that doesn't process audio. Each recognizer call changes the state,
 * starting to listen reports a fixed recognized text, and a double-click on the preview control
 * reports an error. The metadata also adds the SpeechButtonElement as child metadata and a
 * PaintNonMixed style registration for its theme type.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.SpeechRecognizer;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    internal class VsbSpeechToTextButtonMetadata : VsbGenericControlMetadata<RadSpeechToTextButton>
    {
        public VsbSpeechToTextButtonMetadata()
            : base("RadSpeechToTextButton")
        {
        }

        protected override RadSpeechToTextButton CreatePreviewControl()
        {
            var control = new RadSpeechToTextButton() { SpeechRecognizerCreator = this.SpeechCreator };

            return control;
        }

        private IRadSpeechRecognizer SpeechCreator()
        {
            // Each call builds a new recognizer bound to the current PreviewControl, and each one
            // subscribes its own DoubleClick handler on that control.
            return new DemoSpeechRecognizer(this.PreviewControl);
        }

        protected override void RegisterChildInfos(RadSpeechToTextButton control)
        {
            base.RegisterChildInfos(control);

            VsbItemMetadata speechToTextButtonElementMetadata = new VsbItemMetadata(control.SpeechButtonElement);
            
            this.AddChildMetadata(speechToTextButtonElementMetadata);
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            var styleBuilderRegistration = this.GetStyleBuilderRegistration();
            var type = this.TypedPreviewControl.SpeechButtonElement.GetThemeEffectiveType();
            styleBuilderRegistration.Registrations.Add(new StyleRegistration(BuilderRegistrationType.PaintNonMixed.ToString(), type.FullName,
                string.Empty, string.Empty, string.Empty));
        }
    }

    internal class DemoSpeechRecognizer : IRadSpeechRecognizer
    {
        private Control previewControl;
        private SpeechRecognizerState state;

        public DemoSpeechRecognizer(Control previewControl)
        {
            this.previewControl = previewControl;

            // The error is reported only if the state isn't already ErrorOccurred, so repeated
            // double-clicks raise ErrorOccurred once, until a call such as Reset or StopListening
            // moves the state on.
            this.previewControl.DoubleClick += (s, e) =>
            {
                if (this.State != SpeechRecognizerState.ErrorOccurred)
                {
                    this.State = SpeechRecognizerState.ErrorOccurred;

                    this.ErrorOccurred?.Invoke(this, new SpeechRecognizerErrorOccurredEventArgs("Demo error occurred.", null));
                }
            };
        }

        public SpeechRecognizerState State
        {
            get
            {
                return this.state;
            }

            // StateChanged fires only on a real change; setting the same state again raises
            // nothing.
            private set
            {
                if (this.state != value)
                {
                    this.state = value;

                    this.StateChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler StateChanged;

        public event EventHandler<SpeechRecognizerErrorOccurredEventArgs> ErrorOccurred;

        public event EventHandler<SpeechRecognizerSpeechRecognizedEventArgs> SpeechRecognized;

        public void Dispose()
        {
            // Moves to Disposed, which raises StateChanged, and then drops the control reference.
            this.State = SpeechRecognizerState.Disposed;
            this.previewControl = null;
        }

        public Task DisposeAsync()
        {
            this.Dispose();
            return Task.CompletedTask;
        }

        public async Task Init(SpeechRecognizerInitializationContext context)
        {
            // Two assignments in a row raise StateChanged twice, first for Initializing and then
            // for Idle, before the method returns.
            this.State = SpeechRecognizerState.Initializing;

            this.State = SpeechRecognizerState.Idle;

            await Task.CompletedTask;
        }

        public async Task Reset()
        {
            this.State = SpeechRecognizerState.Idle;
            await Task.CompletedTask;
        }

        public async Task StartListening()
        {
            this.State = SpeechRecognizerState.Recognizing;

            // Awaiting an already completed task continues at once. SpeechRecognized therefore
            // fires with the fixed text while the state is still Recognizing, before
            // StartListening's task completes.
            await Task.CompletedTask;

            this.SpeechRecognized?.Invoke(this, new SpeechRecognizerSpeechRecognizedEventArgs("Demo recognized speech.", -1d));
        }

        public async Task StopListening()
        {
            this.State = SpeechRecognizerState.Idle;
            await Task.CompletedTask;
        }
    }
}
