/*
 * Client proxy for a score service with two operations: GetScores, which returns one string, and
 * AddScore, which sends a name and a score as strings. It also opens and closes the connection
 * asynchronously. Each public XxxAsync method passes three cached delegates to
 * ClientBase.InvokeAsync. OnBeginXxx starts the call through the explicit interface method, which
 * forwards to the channel, and OnEndXxx finishes it and packs any return value into an object
 * array. OnXxxCompleted then turns that state into event arguments and raises the matching
 * Completed event. The nested channel class turns each Begin and End call into BeginInvoke and
 * EndInvoke by operation name.
 */
namespace ElvaTix.Silverlight.SilverKnight.ScoreService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class GetScoresCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Return values packed by OnEndGetScores; element 0 holds the GetScores string.
        /// </summary>
        private object[] results;

        public GetScoresCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// RaiseExceptionIfNecessary throws when the call failed or was cancelled, so reading
        /// Result after a failure throws rather than returning a value; on success the first packed
        /// element is cast back to string.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ScoreServicePortTypeClient : System.ServiceModel.ClientBase<ScoreServicePortType>, ScoreServicePortType {
        
        /// <summary>
        /// The begin, end and completion delegates for each operation are created on the first call
        /// of its XxxAsync method and reused afterwards.
        /// </summary>
        private BeginOperationDelegate onBeginGetScoresDelegate;
        
        private EndOperationDelegate onEndGetScoresDelegate;
        
        private System.Threading.SendOrPostCallback onGetScoresCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddScoreDelegate;
        
        private EndOperationDelegate onEndAddScoreDelegate;
        
        private System.Threading.SendOrPostCallback onAddScoreCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        /// <summary>
        /// The constructors only pass endpoint configuration names, addresses or bindings on to
        /// ClientBase.
        /// </summary>
        public ScoreServicePortTypeClient() {
        }
        
        public ScoreServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ScoreServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ScoreServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ScoreServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Completed events are raised from the completion callbacks below; with no subscriber, the
        /// outcome, including any error, goes unreported.
        /// </summary>
        public event System.EventHandler<GetScoresCompletedEventArgs> GetScoresCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> AddScoreCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        /// <summary>
        /// Explicit interface implementations forward straight to the channel built by
        /// CreateChannel; OnBeginGetScores and OnEndGetScores reach them by casting this to the
        /// interface.
        /// </summary>
        System.IAsyncResult ScoreServicePortType.BeginGetScores(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetScores(callback, asyncState);
        }
        
        string ScoreServicePortType.EndGetScores(System.IAsyncResult result) {
            return base.Channel.EndGetScores(result);
        }
        
        private System.IAsyncResult OnBeginGetScores(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((ScoreServicePortType)(this)).BeginGetScores(callback, asyncState);
        }
        
        /// <summary>
        /// Packs the single string result into a one-element array, which
        /// GetScoresCompletedEventArgs later reads as Result.
        /// </summary>
        private object[] OnEndGetScores(System.IAsyncResult result) {
            string retVal = ((ScoreServicePortType)(this)).EndGetScores(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs as the SendOrPostCallback given to InvokeAsync; state is the
        /// InvokeAsyncCompletedEventArgs carrying results, error, cancel flag and user state.
        /// </summary>
        private void OnGetScoresCompleted(object state) {
            if ((this.GetScoresCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetScoresCompleted(this, new GetScoresCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetScoresAsync() {
            this.GetScoresAsync(null);
        }
        
        /// <summary>
        /// userState is handed back in the event arguments so callers can tell overlapping requests
        /// apart.
        /// </summary>
        public void GetScoresAsync(object userState) {
            if ((this.onBeginGetScoresDelegate == null)) {
                this.onBeginGetScoresDelegate = new BeginOperationDelegate(this.OnBeginGetScores);
            }
            if ((this.onEndGetScoresDelegate == null)) {
                this.onEndGetScoresDelegate = new EndOperationDelegate(this.OnEndGetScores);
            }
            if ((this.onGetScoresCompletedDelegate == null)) {
                this.onGetScoresCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetScoresCompleted);
            }
            base.InvokeAsync(this.onBeginGetScoresDelegate, null, this.onEndGetScoresDelegate, this.onGetScoresCompletedDelegate, userState);
        }
        
        System.IAsyncResult ScoreServicePortType.BeginAddScore(string name, string score, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddScore(name, score, callback, asyncState);
        }
        
        void ScoreServicePortType.EndAddScore(System.IAsyncResult result) {
            base.Channel.EndAddScore(result);
        }
        
        /// <summary>
        /// inValues holds name and then score, the order in which AddScoreAsync builds the array.
        /// </summary>
        private System.IAsyncResult OnBeginAddScore(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name = ((string)(inValues[0]));
            string score = ((string)(inValues[1]));
            return ((ScoreServicePortType)(this)).BeginAddScore(name, score, callback, asyncState);
        }
        
        /// <summary>
        /// AddScore returns nothing, so no result array is produced and its completion event uses
        /// plain AsyncCompletedEventArgs.
        /// </summary>
        private object[] OnEndAddScore(System.IAsyncResult result) {
            ((ScoreServicePortType)(this)).EndAddScore(result);
            return null;
        }
        
        private void OnAddScoreCompleted(object state) {
            if ((this.AddScoreCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AddScoreCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddScoreAsync(string name, string score) {
            this.AddScoreAsync(name, score, null);
        }
        
        public void AddScoreAsync(string name, string score, object userState) {
            if ((this.onBeginAddScoreDelegate == null)) {
                this.onBeginAddScoreDelegate = new BeginOperationDelegate(this.OnBeginAddScore);
            }
            if ((this.onEndAddScoreDelegate == null)) {
                this.onEndAddScoreDelegate = new EndOperationDelegate(this.OnEndAddScore);
            }
            if ((this.onAddScoreCompletedDelegate == null)) {
                this.onAddScoreCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddScoreCompleted);
            }
            // The order of this array must match the unpacking in OnBeginAddScore.
            base.InvokeAsync(this.onBeginAddScoreDelegate, new object[] {
                        name,
                        score}, this.onEndAddScoreDelegate, this.onAddScoreCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Opening and closing go through ICommunicationObject on this client rather than through
        /// the service channel.
        /// </summary>
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        /// <summary>
        /// Follows the same lazy-delegate pattern as the service operations, with no input values.
        /// </summary>
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Supplies the nested channel as the object behind base.Channel.
        /// </summary>
        protected override ScoreServicePortType CreateChannel() {
            return new ScoreServicePortTypeClientChannel(this);
        }
        
        /// <summary>
        /// Translates each interface call into a named ChannelBase invocation; the operation name
        /// strings must match those of the service contract.
        /// </summary>
        private class ScoreServicePortTypeClientChannel : ChannelBase<ScoreServicePortType>, ScoreServicePortType {
            
            public ScoreServicePortTypeClientChannel(System.ServiceModel.ClientBase<ScoreServicePortType> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetScores(System.AsyncCallback callback, object asyncState) {
                // GetScores takes no input values, so an empty argument array is sent.
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetScores", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetScores(System.IAsyncResult result) {
                // The array is empty because GetScores has no out parameters to fill; the returned
                // object is cast to string.
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetScores", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAddScore(string name, string score, System.AsyncCallback callback, object asyncState) {
                // name and score go in that order as the two message arguments.
                object[] _args = new object[2];
                _args[0] = name;
                _args[1] = score;
                System.IAsyncResult _result = base.BeginInvoke("AddScore", _args, callback, asyncState);
                return _result;
            }
            
            public void EndAddScore(System.IAsyncResult result) {
                // AddScore has no out parameters or return value, so EndInvoke is called only to
                // complete the call and surface any error it raised.
                object[] _args = new object[0];
                base.EndInvoke("AddScore", _args, result);
            }
        }
    }
}
