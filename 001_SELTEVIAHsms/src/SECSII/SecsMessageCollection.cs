/*
 * Registry of SecsMessage definitions, kept as a list plus two indexes: stream to function to
 * messages, and name to message. Add fills both indexes before the list, the indexers read from
 * the indexes, and Clear empties all three. CheckRegistered matches an incoming message against
 * the definitions for its stream and function. It reports either the matching definition or the
 * failure code of the first candidate. Its public members take a lock on _syncRoot.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Diagnostics;
using System.Xml.Serialization;





namespace SELTEVIA.Hsms.SECSII
{
    [XmlRootAttribute("Messages")]
    [Serializable]
    public class SecsMessageCollection : List<SecsMessage>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Dictionary<int, Dictionary<int, List<SecsMessage>>> _streamFunctionDictionary;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Dictionary<string, SecsMessage> _nameDictionary;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object _syncRoot = new object();

        public SecsMessageCollection()
        {
            lock (this._syncRoot)
            {
                _streamFunctionDictionary = new Dictionary<int, Dictionary<int, List<SecsMessage>>>();
                _nameDictionary = new Dictionary<string, SecsMessage>();
            }
        }

        #region Public Properties

        /// <summary>
        /// Returns the live list held in the index, not a copy, or null when the stream or function
        /// is unknown.
        /// </summary>
        public List<SecsMessage> this[int stream, int function]
        {
            get
            {
                lock (this._syncRoot)
                {

                    if (!_streamFunctionDictionary.ContainsKey(stream))
                        return null;

                    if (!_streamFunctionDictionary[stream].ContainsKey(function))
                        return null;
                    return _streamFunctionDictionary[stream][function];
                }
            }
        }

        public SecsMessage this[string messageName]
        {
            get
            {
                lock (this._syncRoot)
                {
                    if (messageName == null)
                        return null;

                    // An unknown or null name gives null rather than throwing.
                    if (_nameDictionary.ContainsKey(messageName))
                        return _nameDictionary[messageName];
                
                    return null;
                
                }
            }
        }

        #endregion Public Properties

        #region Methods

        public new void Add(SecsMessage message)
        {
            lock (this._syncRoot)
            {
                try
                {
                    // Indexing runs first, so a message whose name is already registered fails
                    // before it reaches the list.
                    this.AddDictionary(message);

                    base.Add(message);
                }
                catch
                {
                    throw;
                }
            }
        }

        public new void Clear()
        {
            lock (this._syncRoot)
            {
                {
                    for (int i = 0; i < this.Count; i++)
                    {
                        // Each message's own Clear runs before the list and the indexes drop their
                        // references.
                        this[i].Clear();
                    }
                    base.Clear();

                    this._streamFunctionDictionary.Clear();
                    this._nameDictionary.Clear();
                }
            }
        }

        public bool Contains(string messageName)
        {
            lock (this._syncRoot)
            {
                // Only named messages are found here. A message added with a null or empty name
                // can be reached only through the stream and function index.
                bool contain = this._nameDictionary.ContainsKey(messageName);

                return contain;
            }
        }

        #endregion

        #region Private Methods

        private void AddDictionary(SecsMessage message)
        {

                if (!this._streamFunctionDictionary.ContainsKey(message.Stream))
                    this._streamFunctionDictionary.Add(message.Stream, new Dictionary<int, List<SecsMessage>>());
                if (!this._streamFunctionDictionary[message.Stream].ContainsKey(message.Function))
                    this._streamFunctionDictionary[message.Stream].Add(message.Function, new List<SecsMessage>());

                this._streamFunctionDictionary[message.Stream][message.Function].Add(message);
                // Names must be unique, because a second message with the same name makes
                // Dictionary.Add throw ArgumentException.
                if (!String.IsNullOrEmpty(message.Name))
                    this._nameDictionary.Add(message.Name, message);

        }

        #endregion

        internal ErrorCode CheckRegistered(SecsMessage message, out SecsMessage foundMessage)
        {
            foundMessage = null;

            if (!_streamFunctionDictionary.ContainsKey(message.Stream))
                return ErrorCode.UnknownStream;
            if (!_streamFunctionDictionary[message.Stream].ContainsKey(message.Function))
                return ErrorCode.UnknownFunction;

            List<SecsMessage> messages = new List<SecsMessage>();
            // The candidates are deep-copied with BinaryFormatter, so SecsMessage must be
            // serializable. The message returned in foundMessage is a copy, and changes to it
            // leave the registered definition untouched.
            messages.AddRange(CopyUtil.DeepCopy<List<SecsMessage>>(_streamFunctionDictionary[message.Stream][message.Function]));
            // CompareTo gives one ErrorCode per candidate, and ErrorCode.None means a match.
            var binaryCheckResult = messages.ConvertAll(messageBuffer => new regstredCheckObj(messageBuffer, messageBuffer.CompareTo(message)));
            var binarySuccessResult = binaryCheckResult.Where(successResult => successResult.Error.Equals(ErrorCode.None)).FirstOrDefault();
            if (binarySuccessResult != null)
            {
                message.ErrorDescription = "";
                foundMessage = binarySuccessResult.Message;
                return ErrorCode.None;
            }
            else
            {
                // Index 0 always exists, because a function entry is created only together with
                // its first message. The reported failure comes from the first registered
                // candidate, whatever errors the others gave.
                foundMessage = binaryCheckResult[0].Message;
               
                return binaryCheckResult[0].Error;
            }
        }

        /// <summary>
        /// Pairs a candidate definition with the ErrorCode its comparison produced.
        /// </summary>
        private class regstredCheckObj
        {
            public regstredCheckObj(SecsMessage Message, ErrorCode Error)
            {
                this.Message = Message;
                this.Error = Error;
            }
            public SecsMessage Message { get; set; }

            public ErrorCode Error { get; set; }
        }

    }

    
}
