/*
 * An asynchronous WCF client for a remote score service with two operations: fetching a score list
 * as one string, and submitting a name and score pair. Each public XxxAsync method hands three
 * cached delegates to ClientBase.InvokeAsync: a begin step that unpacks the argument array and
 * calls the explicit interface Begin method, an end step that packs any return value into an
 * object array, and a completion step that wraps the outcome in event args and raises the matching
 * Completed event. The explicit interface methods forward to base.Channel, which CreateChannel
 * supplies as the nested channel class that dispatches by operation name. OpenAsync and CloseAsync
 * follow the same three-step path over the client's own communication object.
 */
namespace ElvaTix.Silverlight.SilverKnight.ScoreService {
    /// <summary>
    /// Event args for GetScores, holding the object array produced by the end step, whose first
    /// slot carries the returned string.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetScoresCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        /// <summary>
        /// OnEndGetScores fills this with exactly one element; it may be null when the call failed,
        /// which Result never reaches because of the check before indexing.
        /// </summary>
        private object[] results;

        public GetScoresCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                // Throws a TargetInvocationException wrapping Error when the call failed, or an
                // InvalidOperationException when it was cancelled. Result can therefore only be
                // read after a successful call, and a null results array is never indexed.
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    /// <summary>
    /// A proxy that implements the contract explicitly by forwarding to the channel, and also
    /// offers event-based XxxAsync methods for callers.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ScoreServicePortTypeClient : System.ServiceModel.ClientBase<ScoreServicePortType>, ScoreServicePortType
    {
        /// <summary>
        /// Each operation's three delegates are created on the first call to its XxxAsync method
        /// and reused by later calls on the same instance; until then they stay null.
        /// </summary>
        private System.ServiceModel.ClientBase<ScoreServicePortType>.BeginOperationDelegate onBeginGetScoresDelegate;
        private System.ServiceModel.ClientBase<ScoreServicePortType>.EndOperationDelegate onEndGetScoresDelegate;
        private System.Threading.SendOrPostCallback onGetScoresCompletedDelegate;
        private System.ServiceModel.ClientBase<ScoreServicePortType>.BeginOperationDelegate onBeginAddScoreDelegate;
        private System.ServiceModel.ClientBase<ScoreServicePortType>.EndOperationDelegate onEndAddScoreDelegate;
        private System.Threading.SendOrPostCallback onAddScoreCompletedDelegate;
        private System.ServiceModel.ClientBase<ScoreServicePortType>.BeginOperationDelegate onBeginOpenDelegate;
        private System.ServiceModel.ClientBase<ScoreServicePortType>.EndOperationDelegate onEndOpenDelegate;
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        private System.ServiceModel.ClientBase<ScoreServicePortType>.BeginOperationDelegate onBeginCloseDelegate;
        private System.ServiceModel.ClientBase<ScoreServicePortType>.EndOperationDelegate onEndCloseDelegate;
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;

        /// <summary>
        /// Raised by the completion step after the end step has run; if there is no subscriber, the
        /// result or error is dropped silently.
        /// </summary>
        public event System.EventHandler<GetScoresCompletedEventArgs> GetScoresCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> AddScoreCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        /// <summary>
        /// The constructors pass endpoint configuration, or binding and address, straight to
        /// ClientBase; none of them adds state.
        /// </summary>
        public ScoreServicePortTypeClient()
        {
        }

        public ScoreServicePortTypeClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        public ScoreServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        public ScoreServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        public ScoreServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// The explicit implementation keeps Begin/End off the public surface; OnBeginGetScores
        /// reaches it by casting this to the interface.
        /// </summary>
        System.IAsyncResult ScoreServicePortType.BeginGetScores(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetScores(callback, asyncState);
        }

        string ScoreServicePortType.EndGetScores(System.IAsyncResult result)
        {
            return base.Channel.EndGetScores(result);
        }

        /// <summary>
        /// inValues is null here because GetScoresAsync passes no arguments, so it is ignored.
        /// </summary>
        private System.IAsyncResult OnBeginGetScores(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return ((ScoreServicePortType)(this)).BeginGetScores(callback, asyncState);
        }

        private object[] OnEndGetScores(System.IAsyncResult result)
        {
            // The end step must return an object array; the single string goes in slot 0, which is
            // where GetScoresCompletedEventArgs.Result reads it.
            string retVal = ((ScoreServicePortType)(this)).EndGetScores(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// state is the InvokeAsyncCompletedEventArgs that ClientBase posts to the synchronization
        /// context captured when the call started, so handlers run there and not on the I/O
        /// callback thread.
        /// </summary>
        private void OnGetScoresCompleted(object state)
        {
            if ((this.GetScoresCompleted != null))
            {
                System.ServiceModel.ClientBase<ScoreServicePortType>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ScoreServicePortType>.InvokeAsyncCompletedEventArgs)(state));
                this.GetScoresCompleted(this, new GetScoresCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Overload with no user state; completion handlers see UserState as null.
        /// </summary>
        public void GetScoresAsync()
        {
            this.GetScoresAsync(null);
        }

        public void GetScoresAsync(object userState)
        {
            if ((this.onBeginGetScoresDelegate == null))
            {
                this.onBeginGetScoresDelegate = new System.ServiceModel.ClientBase<ScoreServicePortType>.BeginOperationDelegate(this.OnBeginGetScores);
            }
            if ((this.onEndGetScoresDelegate == null))
            {
                this.onEndGetScoresDelegate = new System.ServiceModel.ClientBase<ScoreServicePortType>.EndOperationDelegate(this.OnEndGetScores);
            }
            if ((this.onGetScoresCompletedDelegate == null))
            {
                this.onGetScoresCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetScoresCompleted);
            }
            // The arguments are, in the order InvokeAsync expects: begin step, argument array
            // (null because there are no inputs), end step, completion step, and user state.
            base.InvokeAsync(this.onBeginGetScoresDelegate, null, this.onEndGetScoresDelegate, this.onGetScoresCompletedDelegate, userState);
        }

        System.IAsyncResult ScoreServicePortType.BeginAddScore(string name, string score, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginAddScore(name, score, callback, asyncState);
        }

        void ScoreServicePortType.EndAddScore(System.IAsyncResult result)
        {
            base.Channel.EndAddScore(result);
        }

        /// <summary>
        /// These indexes must match the order of the array AddScoreAsync builds. For
        /// AddScoreAsync("p1", "120") the array is {"p1", "120"}, so name is "p1" and score is
        /// "120".
        /// </summary>
        private System.IAsyncResult OnBeginAddScore(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string name = ((string)(inValues[0]));
            string score = ((string)(inValues[1]));
            return ((ScoreServicePortType)(this)).BeginAddScore(name, score, callback, asyncState);
        }

        /// <summary>
        /// AddScore returns nothing, so the end step only completes the call and returns null; a
        /// fault thrown here reaches the handler as Error.
        /// </summary>
        private object[] OnEndAddScore(System.IAsyncResult result)
        {
            ((ScoreServicePortType)(this)).EndAddScore(result);
            return null;
        }

        private void OnAddScoreCompleted(object state)
        {
            if ((this.AddScoreCompleted != null))
            {
                System.ServiceModel.ClientBase<ScoreServicePortType>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ScoreServicePortType>.InvokeAsyncCompletedEventArgs)(state));
                // A plain AsyncCompletedEventArgs is used because there is no result to carry.
                this.AddScoreCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void AddScoreAsync(string name, string score)
        {
            this.AddScoreAsync(name, score, null);
        }

        public void AddScoreAsync(string name, string score, object userState)
        {
            if ((this.onBeginAddScoreDelegate == null))
            {
                this.onBeginAddScoreDelegate = new System.ServiceModel.ClientBase<ScoreServicePortType>.BeginOperationDelegate(this.OnBeginAddScore);
            }
            if ((this.onEndAddScoreDelegate == null))
            {
                this.onEndAddScoreDelegate = new System.ServiceModel.ClientBase<ScoreServicePortType>.EndOperationDelegate(this.OnEndAddScore);
            }
            if ((this.onAddScoreCompletedDelegate == null))
            {
                this.onAddScoreCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddScoreCompleted);
            }
            // score travels as a string, matching the contract's string parameter; no numeric
            // conversion happens on this side.
            base.InvokeAsync(this.onBeginAddScoreDelegate, new object[] {
                        name,
                        score}, this.onEndAddScoreDelegate, this.onAddScoreCompletedDelegate, userState);
        }

        /// <summary>
        /// Opens the client itself through ICommunicationObject rather than through a contract
        /// operation; inValues is unused.
        /// </summary>
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }

        /// <summary>
        /// Any failure to open surfaces from EndOpen and reaches OpenCompleted as Error.
        /// </summary>
        private object[] OnEndOpen(System.IAsyncResult result)
        {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }

        private void OnOpenCompleted(object state)
        {
            if ((this.OpenCompleted != null))
            {
                System.ServiceModel.ClientBase<ScoreServicePortType>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ScoreServicePortType>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void OpenAsync()
        {
            this.OpenAsync(null);
        }

        /// <summary>
        /// Reuses the InvokeAsync pipeline, so opening reports through OpenCompleted on the same
        /// captured context as the service calls do.
        /// </summary>
        public void OpenAsync(object userState)
        {
            if ((this.onBeginOpenDelegate == null))
            {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<ScoreServicePortType>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null))
            {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<ScoreServicePortType>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null))
            {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }

        /// <summary>
        /// Closes the client through ICommunicationObject; like open, it takes no input values.
        /// </summary>
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }

        private object[] OnEndClose(System.IAsyncResult result)
        {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }

        private void OnCloseCompleted(object state)
        {
            if ((this.CloseCompleted != null))
            {
                System.ServiceModel.ClientBase<ScoreServicePortType>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ScoreServicePortType>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CloseAsync()
        {
            this.CloseAsync(null);
        }

        /// <summary>
        /// Same delegate caching and dispatch as OpenAsync, with completion reported through
        /// CloseCompleted.
        /// </summary>
        public void CloseAsync(object userState)
        {
            if ((this.onBeginCloseDelegate == null))
            {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<ScoreServicePortType>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null))
            {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<ScoreServicePortType>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null))
            {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }

        /// <summary>
        /// Makes base.Channel an instance of the nested class, so every explicit interface method
        /// above ends in its BeginInvoke and EndInvoke.
        /// </summary>
        protected override ScoreServicePortType CreateChannel()
        {
            return new ScoreServicePortTypeClientChannel(this);
        }

        /// <summary>
        /// Turns each contract call into a ChannelBase invoke keyed by operation name. The names
        /// must match the contract's operation names, which drop the Begin prefix.
        /// </summary>
        private class ScoreServicePortTypeClientChannel : System.ServiceModel.ClientBase<ScoreServicePortType>.ChannelBase<ScoreServicePortType>, ScoreServicePortType
        {

            public ScoreServicePortTypeClientChannel(System.ServiceModel.ClientBase<ScoreServicePortType> client) : base(client)
            {
            }

            public System.IAsyncResult BeginGetScores(System.AsyncCallback callback, object asyncState)
            {
                // GetScores takes no inputs, so the argument array is empty rather than null.
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetScores", _args, callback, asyncState);
                return _result;
            }

            public string EndGetScores(System.IAsyncResult result)
            {
                // The array passed to EndInvoke receives out or ref values. There are none here,
                // so it stays empty, and the reply comes back as the returned object cast to
                // string.
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetScores", _args, result)));
                return _result;
            }

            public System.IAsyncResult BeginAddScore(string name, string score, System.AsyncCallback callback, object asyncState)
            {
                // The order, name then score, must follow the parameter order in the contract.
                object[] _args = new object[2];
                _args[0] = name;
                _args[1] = score;
                System.IAsyncResult _result = base.BeginInvoke("AddScore", _args, callback, asyncState);
                return _result;
            }

            public void EndAddScore(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                // Also takes an empty array because AddScore has no out or ref values; a fault
                // from the service is thrown here.
                base.EndInvoke("AddScore", _args, result);
            }
        }
    }
}

namespace ElvaTix.Silverlight.SilverKnight.ScoreService {
    /// <summary>
    /// A contract with asynchronous-only operations, where each Begin/End pair forms one operation.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.elvatix.net/services/")]
    public interface ScoreServicePortType
    {

        /// <summary>
        /// AsyncPattern pairs this with EndGetScores as the single operation GetScores. The
        /// XmlSerializer document style decides how the message body is written, and the wildcard
        /// reply action accepts a reply with any action.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://source/silverknight/service/service.php/GetScores", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document)]
        System.IAsyncResult BeginGetScores(System.AsyncCallback callback, object asyncState);

        /// <summary>
        /// The returned string is read from the reply element named scoreList, not from a name
        /// derived from the method.
        /// </summary>
        [return: System.ServiceModel.MessageParameterAttribute(Name="scoreList")]
        string EndGetScores(System.IAsyncResult result);

        /// <summary>
        /// Paired with EndAddScore as the operation AddScore; both values are sent as strings in
        /// the request body.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://source/silverknight/service/service.php/AddScore", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Document)]
        System.IAsyncResult BeginAddScore(string name, string score, System.AsyncCallback callback, object asyncState);

        /// <summary>
        /// There is no return value; completing the call only confirms it or raises its fault.
        /// </summary>
        void EndAddScore(System.IAsyncResult result);
    }
}
