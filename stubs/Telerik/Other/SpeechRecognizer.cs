// Stand-in for the speech recognizer contract of the control library's Telerik.SpeechRecognizer
// namespace, which the designer's demo recognizer implements.
using System;
using System.Threading.Tasks;

namespace Telerik.SpeechRecognizer
{
    public enum SpeechRecognizerState { Idle, Initializing, Recognizing, ErrorOccurred, Disposed }

    public partial class SpeechRecognizerInitializationContext { }

    public partial class SpeechRecognizerErrorOccurredEventArgs : EventArgs
    {
        public SpeechRecognizerErrorOccurredEventArgs(string errorMessage, object errorData)
        {
            this.ErrorMessage = errorMessage;
            this.ErrorData = errorData;
        }
        public string ErrorMessage { get; }
        public object ErrorData { get; }
    }

    public partial class SpeechRecognizerSpeechRecognizedEventArgs : EventArgs
    {
        public SpeechRecognizerSpeechRecognizedEventArgs(string finalResult, double confidence)
        {
            this.FinalResult = finalResult;
            this.Confidence = confidence;
        }
        public string FinalResult { get; }
        public double Confidence { get; }
    }

    public interface IRadSpeechRecognizer : IDisposable
    {
        SpeechRecognizerState State { get; }
        event EventHandler StateChanged;
        event EventHandler<SpeechRecognizerErrorOccurredEventArgs> ErrorOccurred;
        event EventHandler<SpeechRecognizerSpeechRecognizedEventArgs> SpeechRecognized;
        Task DisposeAsync();
        Task Init(SpeechRecognizerInitializationContext context);
        Task Reset();
        Task StartListening();
        Task StopListening();
    }
}
