#region
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting.Services;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Messaging;
using System.Runtime.CompilerServices;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
#endregion

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public sealed partial class AppCommandContext : ICommandHistory, IDisposable
    {
        #region Constants

        /// <summary>
        /// batch table extension name
        /// </summary>
        static public readonly string BatchTableExtension = "batch.xml";
        /// <summary>
        /// batch table file name
        /// </summary>
        static public readonly string DefaultBatchTableFileName = "BatchTable." + BatchTableExtension;


        /// <summary>
        /// acquisition data folder name
        /// </summary>
        static public readonly string AcqDataDirName = "AcqData";

        /// <summary>
        /// acquisition method folder search pattern
        /// </summary>
        static public readonly string AcqMethodDirPattern = "*.m";
        /// <summary>
        /// DA method folder  name
        /// </summary>
        static public readonly string DAMethodDirName = "damethod";
        /// <summary>
        /// quantitation method extension name
        /// </summary>
        static public readonly string DAMethodExtension = "quantmethod.xml";
        /// <summary>
        /// quantitation method file name
        /// </summary>
        static public readonly string DAMethodFileName = "QuantMethod." + DAMethodExtension;

        /// <summary>
        /// command history event keys
        /// </summary>
        static object EventKeyCommandStart = new object();
        /// <summary>
        /// Keys are compared by reference. Each is a distinct object, so handlers of different
        /// events never share a slot. Reusing one object for two keys would merge the two events'
        /// handler lists.
        /// </summary>
        static object EventKeyCommandEnd = new object();
        /// <summary>
        /// data set event keys
        /// </summary>
        static object EventKeyBatchFileCreated = new object();
        static object EventKeyBatchFileOpening = new object();
        static object EventKeyBatchFileOpened = new object();
        static object EventKeyBatchFileClosing = new object();
        static object EventKeyBatchFileClosed = new object();
        static object EventKeyBatchFileSaved = new object();

        /// <summary>
        /// method editing event keys
        /// </summary>
        static object EventKeyMethodEditingStarting = new object();
        static object EventKeyMethodEditingStarted = new object();
        static object EventKeyMethodEditingEnding = new object();
        static object EventKeyMethodEditingEnded = new object();
        /// <summary>
        /// apply method event keys
        /// </summary>
        static object EventKeyApplyMethodStarted = new object();
        static object EventKeyMethodAppliedToSample = new object();
        static object EventKeyApplyMethodEnded = new object();
        /// <summary>
        /// deconvolution event keys
        /// </summary>
        static object EventKeyDeconvolutionStart = new object();
        static object EventKeyDeconvolutionStep = new object();
        static object EventKeyDeconvolutionEnd = new object();
        /// <summary>
        /// compound identification event keys
        /// </summary>
        static object EventKeyCompoundIdentificationStart = new object();
        static object EventKeyCompoundIdentificationStep = new object();
        static object EventKeyCompoundIdentificationEnd = new object();
        /// <summary>
        /// analysis(deconvolution and compound identification) event keys
        /// </summary>
        static object EventKeyAnalysisStart = new object();
        static object EventKeyAnalysisStep = new object();
        static object EventKeyAnalysisEnd = new object();
        static object EventKeyLargeDataSetChangeStart = new object();
        static object EventKeyLargeDataSetChangeEnd = new object();

        #endregion

        #region Utility

        delegate void FireEventMethod(Delegate d, object sender, EventArgs e);

        #endregion

        #region Constructor/Finalizer

        public AppCommandContext()
        {
            eventHandlerSet = new EventHandlerSet();
            // The capacity is handed to the base command history, and the new history starts
            // empty.
            commandHistory = new CommandHistory(20);
            // The batch data set gets a back-reference to this context. No method data set exists
            // until StartMethodEditing is called.
            batchDataSet = new BatchDataSet(this);
        }

        ~AppCommandContext()
        {
            this.Dispose(false);
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Only managed objects are released, and only from Dispose(); the finalizer path does
            // nothing. Each field is nulled after disposal, so a second Dispose call skips it.
            if (disposing)
            {
                lock (lockObject)
                {
                    //  eventHandler dispose
                    if (null != eventHandlerSet)
                    {
                        eventHandlerSet.Dispose();
                        eventHandlerSet = null;
                    }
                    // commandHistory dispose
                    if (null != commandHistory)
                    {
                        commandHistory.Dispose();
                        commandHistory = null;
                    }
                    // batchDataSet dispose
                    if (null != batchDataSet)
                    {
                        batchDataSet.Dispose();
                        batchDataSet = null;
                    }
                    // methodDataSet dispose
                    if (null != methodDataSet)
                    {
                        // The method data set exists only while editing is active, so it is often
                        // already null here.
                        methodDataSet.Dispose();
                        methodDataSet = null;
                    }
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Get QuantitationData object
        /// </summary>
        public QuantitationDataSet QuantitationDataSet
        {
            // Returns the same object as BatchDataSet, typed as QuantitationDataSet.
            get	{ return batchDataSet; }
        }

        /// <summary>
        /// Get Batches object
        /// </summary>
        public BatchFiles BatchFiles
        {
            get { return batchDataSet.BatchFiles; }
        }

        /// <summary>
        /// Get QuantitationData object
        /// </summary>
        public BatchDataSet BatchDataSet
        {
            get { return batchDataSet; }
        }

        /// <summary>
        /// Get MethodDataSet object
        /// </summary>
        /// 
        public MethodDataSet MethodDataSet
        {
            get
            {
                lock (lockObject)
                {
                    // Callers that only need to know whether editing is active should test
                    // EditingMethod, which never throws.
                    if (null == methodDataSet)
                    {
                        throw new ApplicationCommandException(ExceptionMessages.MethodDataNotOpened);
                    }
                    return methodDataSet;
                }
            }

        }


        /// <summary>
        /// running script or not
        /// </summary>
        /// 
        public bool RunningScript
        {
            get
            {
                // The field is read once into a local because AsyncScriptEnd may set it to null on
                // the script's callback thread between a test and a second read.
                AsyncScript script = asyncScript;
                return (null != script);
            }
        }

        public bool IsCommandRunning
        {
            get { return m_commandRunning; }
        }

        public bool CanStartMethodEditing
        {
            // Read without taking lockObject, so the answer can change before StartMethodEditing
            // runs. StartMethodEditing checks again under the lock and throws if editing has
            // already begun.
            get { return (null == methodDataSet); }
        }

        /// <summary>
        /// method editing running or not
        /// </summary>
        /// 
        public bool EditingMethod
        {
            get { return (null != methodDataSet); }
        }
        /// <summary>
        /// When this is null, commands run with no permission check and no audit trail.
        /// </summary>
        public IComplianceLight ComplianceLight
        {
            get { return m_complianceLight; }
            set { m_complianceLight = value; }
        }

        public INumericFormat NumberFormat
        {
            get { return m_numberFormat; }
            set { m_numberFormat = value; }
        }

        #endregion

        #region Members that may be internal but Public for extension

        /// <summary>
        /// Lets other members of this partial class lock on the same object that guards method
        /// editing, batch state and the script slot.
        /// </summary>
        internal object LockObject
        {
            get { return lockObject; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Create a new DataItemNavigator object for the ApplicationCommandContext
        /// </summary>
        /// <returns>New DataItemNavigator object</returns>
        /// <seealso cref="DataItemNavigator"/>
        public DataItemNavigator CreateDataItemNavigator()
        {
            return new DataItemNavigator(this);
        }

        /// <summary>
        /// Start the editing of analysis method
        /// </summary>
        public void StartMethodEditing(bool silent)
        {
            // Event handlers run while lockObject is held. Any other thread that needs this lock
            // waits until the handlers and this method have returned.
            lock (this.lockObject)
            {
                if (null != methodDataSet)
                {
                    throw new ApplicationCommandException(ExceptionMessages.MethodEditingAlreadyStarted);
                }

                // With silent set to true no editing events fire, but the history is still cleared
                // and the data set is still created.
                if (!silent)
                {
                    // The Starting event fires before the method data set exists. Its handlers
                    // must not read MethodDataSet, which throws until editing has started.
                    this.OnMethodEditingStarting(EventArgs.Empty);
                }

                // Empties the undo/redo history, so no command recorded before editing can be
                // undone or redone inside the editing session.
                this.Clear();
                methodDataSet = new MethodDataSet(this);

                if (!silent)
                {
                    this.OnMethodEditingStarted(new MethodEventArgs(this.methodDataSet));
                }
            }
        }

        /// <summary>
        /// End the editing of analysis method
        /// </summary>
        public void EndMethodEditing(bool silent)
        {
            lock (this.lockObject)
            {
                if (null == methodDataSet)
                {
                    throw new ApplicationCommandException(ExceptionMessages.MethodEditingNotStarted);
                }

                if (!silent)
                {
                    // Ending fires while methodDataSet is still set, so handlers can still read
                    // the method being edited. Ended fires after it is disposed, when
                    // EditingMethod is already false.
                    this.OnMethodEditingEnding(EventArgs.Empty);
                }

                // Clears the history again, so commands made during editing cannot be undone once
                // the method data set is gone.
                this.Clear();
                methodDataSet.Dispose();
                methodDataSet = null;

                if (!silent)
                {
                    this.OnMethodEditingEnded(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Commit pending changes and mark a BatchFile dirty before quantitation
        /// </summary>
        /// <param name="batchId">id of the BatchFile</param>
        public void PrepareForQuantitation(short batchId)
        {
            lock (this.lockObject)
            {
                // Pending changes are committed before the batch is marked, so quantitation works
                // on committed data.
                batchDataSet.CommitChanges();
                SetBatchDirty(batchId, true);
            }
        }

        public void EndOfBatchQuantitation(short batchId)
        {
            lock (this.lockObject)
            {
                // There is no Contains check here, unlike in SetBatchDirty, so batchId must refer
                // to a batch in BatchFiles.
                BatchFile batch = this.BatchFiles[batchId];
                batch.SetBatchState(BatchState.Processed);
            }
        }

        public void SetBatchDirty(short batchId, bool dirty)
        {
            // An unknown batchId is ignored with no error. The state becomes Dirty whatever value
            // dirty has; only the dirty flag follows the argument.
            if (this.BatchFiles.Contains(batchId))
            {
                BatchFile batch = this.BatchFiles[batchId];
                batch.SetDirty(dirty);
                batch.SetBatchState(BatchState.Dirty);
            }
        }

        public void SetBatchCleared(short batchId)
        {
            if (this.BatchFiles.Contains(batchId))
            {
                BatchFile batch = this.BatchFiles[batchId];
                // A cleared batch is always flagged dirty, whatever its flag was before.
                batch.SetDirty(true);
                batch.SetBatchState(BatchState.Cleared);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// No event may be raised or subscribed to after Dispose, which sets eventHandlerSet to
        /// null.
        /// </summary>
        void OnEvent(object key, object sender, EventArgs e)
        {
            // A null list means nobody subscribed to this key. Handlers run one after another on
            // the raising thread. DynamicInvoke wraps a handler's exception in
            // TargetInvocationException, and that exception stops the remaining handlers.
            Delegate[] list = this.eventHandlerSet.GetInvocationList(key);
            if (null != list)
            {
                foreach (Delegate sink in list)
                {
                    sink.DynamicInvoke(new object[] { sender, e });
                }
            }
        }

        void OnEventImpl(Delegate d, object sender, EventArgs e)
        {
            d.DynamicInvoke(new object[] { sender, e });
        }

        #region Command events

        /// <summary>
        /// This IEvent occurs when commandContext Starting an command 
        /// </summary>
        /// <remarks><b>commandStart</b> is raised when commandContext Starting an command. A CommandEventArgs object is passed to the Event as a parameter.</remarks>
        public event CommandEventHandler CommandStart
        {
            add { this.eventHandlerSet.AddHandler(EventKeyCommandStart, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyCommandStart, value); }
        }

        internal void OnCommandStart(CommandEventArgs e)
        {
            this.OnEvent(EventKeyCommandStart, this, e);
        }

        /// <summary>
        /// This IEvent occurs when commandContext Ending an command
        /// </summary>
        /// <remarks><b>commandEnd</b> is raised when commandContext Ending an command. A CommandEventArgs object is passed to the Event as a parameter.</remarks>
        public event CommandEventHandler CommandEnd
        {
            add { this.eventHandlerSet.AddHandler(EventKeyCommandEnd, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyCommandEnd, value); }
        }

        internal void OnCommandEnd(CommandEventArgs e)
        {
            this.OnEvent(EventKeyCommandEnd, this, e);
        }

        #endregion

        #region dataset events



        /// <summary>
        /// This IEvent occurs when a new batchValue file is created
        /// </summary>
        /// <remarks><b>fileCreated</b> is raised when a new batchValue file is created. A BatchEventArgs object is passed to the Event as a parameter.</remarks>
        public event BatchEventHandler BatchFileCreated
        {
            add { this.eventHandlerSet.AddHandler(EventKeyBatchFileCreated, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyBatchFileCreated, value); }
        }

        internal void OnBatchFileCreated(BatchEventArgs e)
        {
            this.OnEvent(EventKeyBatchFileCreated, this, e);
        }

        /// <summary>
        /// Raised when the batchValue file is about to open.
        /// </summary>
        /// <remarks><b>fileOpen</b> is raised when a batchValue file is 
        /// going to be open. arg ens is passed to the Event as parameters.
        /// </remarks>
        public event BatchEventHandler BatchFileOpening
        {
            add { this.eventHandlerSet.AddHandler(EventKeyBatchFileOpening, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyBatchFileOpening, value); }
        }



        internal void OnBatchFileOpening(BatchEventArgs e)
        {
            this.OnEvent(EventKeyBatchFileOpening, this, e);
        }

        /// <summary>
        /// Raised when the batchValue file opened.
        /// </summary>
        /// <remarks><b>fileOpened</b> is raised when a batchValue file is 
        /// opened. An BatchEventArgs object is passed to the Event as a parameters.
        /// </remarks>


        public event BatchEventHandler BatchFileOpened
        {
            add { this.eventHandlerSet.AddHandler(EventKeyBatchFileOpened, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyBatchFileOpened, value); }
        }

        internal void OnBatchFileOpened(BatchEventArgs e)
        {
            this.OnEvent(EventKeyBatchFileOpened, this, e);
        }


        /// <summary>
        /// Raised when a batchValue file  is saved
        /// </summary>
        /// <remarks><b>fileSaved</b> is raised when the batchValue file is 
        /// saved. An Arg ens is passed to the Event 
        /// as parameters.
        /// </remarks>
        public event BatchEventHandler BatchFileSaved
        {
            add { this.eventHandlerSet.AddHandler(EventKeyBatchFileSaved, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyBatchFileSaved, value); }
        }


        internal void OnBatchFileSaved(BatchEventArgs e)
        {
            this.OnEvent(EventKeyBatchFileSaved, this, e);
        }

        /// <summary>
        /// Raised when the batchValue file  just before closed.
        /// </summary>
        /// <remarks><b>fileClosing</b> is raised when a batchValue 
        /// file is about to close. An Arg ens object is passed to the Event 
        /// as parameters.
        /// </remarks>

        public event BatchEventHandler BatchFileClosing
        {
            add { this.eventHandlerSet.AddHandler(EventKeyBatchFileClosing, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyBatchFileClosing, value); }

        }

        internal void OnBatchFileClosing(BatchEventArgs e)
        {
            this.OnEvent(EventKeyBatchFileClosing, this, e);
        }

        /// <summary>
        /// Raised when the batchValue file closed completely.
        /// </summary>
        /// <remarks><b>fileClosed</b> is raised when a batchValue file has closed
        /// completely. An Arg ens is passed to the Event 
        /// as parameters.
        /// </remarks>

        public event BatchEventHandler BatchFileClosed
        {
            add { this.eventHandlerSet.AddHandler(EventKeyBatchFileClosed, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyBatchFileClosed, value); }
        }


        internal void OnBatchFileClosed(BatchEventArgs e)
        {
            this.OnEvent(EventKeyBatchFileClosed, this, e);
        }

        #endregion
        #region methodDataSet events

        /// <summary>
        /// Raised Just before start the the method editing 
        /// </summary>
        /// <remarks><b>methodEditingStarting</b> is raised when method editing is going to Start. EventArgs.Empty is passed as a parameter. </remarks>
        public event EventHandler MethodEditingStarting
        {
            add { this.eventHandlerSet.AddHandler(EventKeyMethodEditingStarting, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyMethodEditingStarting, value); }
        }

        void OnMethodEditingStarting(EventArgs e)
        {
            this.OnEvent(EventKeyMethodEditingStarting, this, e);
        }

        /// <summary>
        /// Raised when the method editing started. 
        /// </summary>
        /// <remarks><b>methodEditingStarted</b> is raised when method editing started. An Arg ens is passed to the Event 
        /// as parameters.
        /// </remarks>

        public event MethodEventHandler MethodEditingStarted
        {
            add { this.eventHandlerSet.AddHandler(EventKeyMethodEditingStarted, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyMethodEditingStarted, value); }

        }

        void OnMethodEditingStarted(MethodEventArgs e)
        {
            this.OnEvent(EventKeyMethodEditingStarted, this, e);
        }

        /// <summary>
        /// Raised just before Ending the method editing
        /// </summary>
        /// <remarks><b>methodEditingEnding</b> is raised when method editing is about to End. this passed to the Event 
        /// as a parameter.
        /// </remarks>
        public event EventHandler MethodEditingEnding
        {
            add { this.eventHandlerSet.AddHandler(EventKeyMethodEditingEnding, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyMethodEditingEnding, value); }

        }

        void OnMethodEditingEnding(EventArgs e)
        {
            this.OnEvent(EventKeyMethodEditingEnding, this, e);
        }

        /// <summary>
        /// Raised when method editing completely ends
        /// </summary>
        /// <remarks><b>methodEditingEnded</b> is raised when method editing completely ends. EventArgs.Empty is passed as a parameter. </remarks>
        public event EventHandler MethodEditingEnded
        {
            add { this.eventHandlerSet.AddHandler(EventKeyMethodEditingEnded, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyMethodEditingEnded, value); }
        }

        void OnMethodEditingEnded(EventArgs e)
        {
            this.OnEvent(EventKeyMethodEditingEnded, this, e);
        }

        #endregion
        #region Apply method events

        /// <summary>
        /// Raised when the apply methodDataSet operation started 
        /// </summary>
        /// <remarks><b>applyMethodStarted</b> is raised when apply methodDataSet operation started. A ApplyMethodEventArgs object is passed to the Event 
        /// as parameters.
        /// </remarks>
        public event ApplyMethodEventHandler ApplyMethodStarted
        {
            add { this.eventHandlerSet.AddHandler(EventKeyApplyMethodStarted, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyApplyMethodStarted, value); }
        }

        public void OnApplyMethodStarted(ApplyMethodEventArgs e)
        {
            this.OnEvent(EventKeyApplyMethodStarted, this, e);
        }

        /// <summary>
        /// Raised when the apply methodDataSet operation on an acquired file
        /// is finished
        /// </summary>
        /// <remarks><b>methodAppliedToSample</b> is raised when the apply methodDataSet operation on an acquired file
        /// is finished. A ApplyMethodEventArgs object is passed to the Event 
        /// as parameters.
        /// </remarks>
        public event ApplyMethodEventHandler MethodAppliedToSample
        {
            add { this.eventHandlerSet.AddHandler(EventKeyMethodAppliedToSample, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyMethodAppliedToSample, value); }
        }

        public void OnMethodAppliedToSample(ApplyMethodEventArgs e)
        {
            this.OnEvent(EventKeyMethodAppliedToSample, this, e);
        }

        /// <summary>
        /// Raised when the apply methodDataSet operation was successfully ended
        /// </summary>
        /// <remarks><b>applyMethodEnded</b> is raised when the apply methodDataSet operation was successfully ended. A ApplyMethodEventArgs object is passed to the Event 
        /// as parameters.
        /// </remarks>
        public event ApplyMethodEventHandler ApplyMethodEnded
        {
            add { this.eventHandlerSet.AddHandler(EventKeyApplyMethodEnded, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyApplyMethodEnded, value); }
        }

        public void OnApplyMethodEnded(ApplyMethodEventArgs e)
        {
            this.OnEvent(EventKeyApplyMethodEnded, this, e);
        }

        #endregion
        #region Deconvolution Events

        /// <summary>
        /// This IEvent occurs when deconvolution operation started at a peak
        /// </summary>
        /// <remarks><b>deconvolutionStart</b> is raised when deconvolution operation is going to be performed at a peak. A AnalysisEventArgs object is passed to the Event 
        /// as parameters.
        /// </remarks>
        public event AnalysisEventHandler DeconvolutionStart
        {
            add { this.eventHandlerSet.AddHandler(EventKeyDeconvolutionStart, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyDeconvolutionStart, value); }
        }

        public void OnDeconvolutionStart(AnalysisEventArgs e)
        {
            this.OnEvent(EventKeyDeconvolutionStart, this, e);
        }

        /// <summary>
        /// Raised at every time step during the deconvolution operation at a peak
        /// </summary>
        /// <remarks><b>deconvolutionStep</b> is raised periodically during the deconvolution operation at a peak. A AnalysisEventArgs object is passed to the Event 
        /// as parameters.
        /// </remarks>
        public event AnalysisEventHandler DeconvolutionStep
        {
            add { this.eventHandlerSet.AddHandler(EventKeyDeconvolutionStep, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyDeconvolutionStep, value); }
        }

        public void OnDeconvolutionStep(AnalysisEventArgs e)
        {
            this.OnEvent(EventKeyDeconvolutionStep, this, e);
        }

        /// <summary>
        /// Raised after every time step during the deconvolution operation at a peak
        /// </summary>
        /// <remarks><b>deconvolutionEnd</b> is raised when deconvolution operation at a peak has ended. A AnalysisEventArgs object is passed to the Event 
        /// as parameters.
        /// </remarks>
        public event AnalysisEventHandler DeconvolutionEnd
        {
            add { this.eventHandlerSet.AddHandler(EventKeyDeconvolutionEnd, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyDeconvolutionEnd, value); }
        }

        public void OnDeconvolutionEnd(AnalysisEventArgs e)
        {
            this.OnEvent(EventKeyDeconvolutionEnd, this, e);
        }

        #endregion
        #region Compound Identification events

        /// <summary>
        /// Raised when compound identification operation started at a peak
        /// </summary>
        /// <remarks><b>compoundIdentificationStart</b> is raised when compound identification operation is going to be performed at a peak. A AnalysisEventArgs object is passed to the Event 
        /// as parameters.
        /// </remarks>
        public event AnalysisEventHandler CompoundIdentificationStart
        {
            add { this.eventHandlerSet.AddHandler(EventKeyCompoundIdentificationStart, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyCompoundIdentificationStart, value); }
        }

        public void OnCompoundIdentificationStart(AnalysisEventArgs e)
        {
            this.OnEvent(EventKeyCompoundIdentificationStart, this, e);
        }

        /// <summary>
        /// Raised at every time step during the compound identification operation at a peak
        /// </summary>
        /// <remarks><b>compoundIdentificationStep</b> is raised periodically during the compound identification operation at a peak. A AnalysisEventArgs object is passed to the Event 
        /// as parameters.
        /// </remarks>
        public event AnalysisEventHandler CompoundIdentificationStep
        {
            add { this.eventHandlerSet.AddHandler(EventKeyCompoundIdentificationStep, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyCompoundIdentificationStep, value); }
        }

        public void OnCompoundIdentificationStep(AnalysisEventArgs e)
        {
            this.OnEvent(EventKeyCompoundIdentificationStep, this, e);
        }

        /// <summary>
        /// Raised at the end of compound identification operation at a peak
        /// </summary>
        /// <remarks><b>compoundIdentificationEnd</b> is raised when compound identification operation at a peak has ended. A AnalysisEventArgs object is passed to the Event 
        /// as parameters.
        /// </remarks>
        public event AnalysisEventHandler CompoundIdentificationEnd
        {
            add { this.eventHandlerSet.AddHandler(EventKeyCompoundIdentificationEnd, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyCompoundIdentificationEnd, value); }
        }

        public void OnCompoundIdentificationEnd(AnalysisEventArgs e)
        {
            this.OnEvent(EventKeyCompoundIdentificationEnd, this, e);
        }

        #endregion
        #region Quantitate Events

        /// <summary>
        /// Raised when the quantization operation is just about to start
        /// </summary>
        /// <remarks><b>analysisStart</b> is raised when the quantization operation is just about to start. A AnalysisEventArgs object is passed to the Event 
        /// as parameters.
        /// </remarks>
        public event AnalysisEventHandler AnalysisStart
        {
            add { this.eventHandlerSet.AddHandler(EventKeyAnalysisStart, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyAnalysisStart, value); }
        }

        public void OnAnalysisStart(AnalysisEventArgs e)
        {
            this.OnEvent(EventKeyAnalysisStart, this, e);
        }

        /// <summary>
        /// Raised at the end of a time step
        /// </summary>
        /// <remarks><b>analysisStep</b> is raised periodically at the end of a time step. A AnalysisEventArgs object is passed to the Event 
        /// as parameters.
        /// </remarks>
        public event AnalysisEventHandler AnalysisStep
        {
            add { this.eventHandlerSet.AddHandler(EventKeyAnalysisStep, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyAnalysisStep, value); }
        }

        public void OnAnalysisStep(AnalysisEventArgs e)
        {
            this.OnEvent(EventKeyAnalysisStep, this, e);
        }

        /// <summary>
        /// Raised at the end of the analysis operation when 
        /// whole process successfully done
        /// </summary>
        /// <remarks><b>analysisEnd</b> is raised when the analysis operation successfully ended. A AnalysisEventArgs object is passed to the Event 
        /// as parameters.
        /// </remarks>
        public event AnalysisEventHandler AnalysisEnd
        {
            add { this.eventHandlerSet.AddHandler(EventKeyAnalysisEnd, value); }
            remove { this.eventHandlerSet.RemoveHandler(EventKeyAnalysisEnd, value); }
        }

        public void OnAnalysisEnd(AnalysisEventArgs e)
        {
            this.OnEvent(EventKeyAnalysisEnd, this, e);
        }

        #endregion

        public delegate void LargeDataSetChangeEventHandler(object sender, EventArgs e);

        public event LargeDataSetChangeEventHandler LargeDataSetChangeStart
        {
            add
            {
                this.eventHandlerSet.AddHandler(EventKeyLargeDataSetChangeStart, value);
            }
            remove
            {
                this.eventHandlerSet.RemoveHandler(EventKeyLargeDataSetChangeStart, value);
            }
        }
        public void OnLargeDataSetChangeStart(EventArgs e)
        {
            this.OnEvent(EventKeyLargeDataSetChangeStart, this, e);
        }


        public event LargeDataSetChangeEventHandler LargeDataSetChangeEnd
        {
            add
            {
                this.eventHandlerSet.AddHandler(EventKeyLargeDataSetChangeEnd, value);
            }
            remove
            {
                this.eventHandlerSet.RemoveHandler(EventKeyLargeDataSetChangeEnd, value);
            }
        }
        public void OnLargeDataSetChangeEnd(EventArgs e)
        {
            this.OnEvent(EventKeyLargeDataSetChangeEnd, this, e);
        }
        #endregion

        #region Command History
        public object Invoke(ICommand cmd)
        {
            // Only one command may run at a time. The flag stays set while the command executes,
            // so a command that calls Invoke on this context during its own execution gets this
            // exception too.
            if (this.m_commandRunning)
            {
                throw new ApplicationCommandException(Resources.ErrMsg_AnotherCommandIsRunning);
            }

            this.m_commandRunning = true;

            try
            {
                return this._Invoke(cmd);
            }
            finally
            {
                // Reset even when the command throws, so one failure does not block all later
                // commands.
                this.m_commandRunning = false;
            }
        }

        private object _Invoke(ICommand cmd)
        {
            object retVal = null;

            CommandEventArgs e = new CommandEventArgs(cmd);

            // Permission is demanded before CommandStart fires, so a denied command never reaches
            // the start handlers or the history. The outer finally still raises CommandEnd, so
            // listeners can get a CommandEnd with no matching CommandStart.
            try
            {
                try
                {
                    //
                    //check permission
                    //

                    if (null != this.m_complianceLight)
                    {
                        // A command that does not implement IComplianceLightCommand is passed on
                        // as null.
                        IComplianceLightCommand commandLight = cmd as IComplianceLightCommand;
                        this.m_complianceLight.DemandPermission(commandLight);
                    }

                    //
                    // before command execute
                    //
                    this.OnCommandStart(e);

                    //
                    // command execute
                    //
                    retVal = this.commandHistory.Invoke(cmd);

                    //
                    // after command execute
                    //
                    if (null != this.m_complianceLight)
                    {
                        IComplianceLightCommand commandLight = cmd as IComplianceLightCommand;
                        // A null exception marks a successful command in the audit trail.
                        this.m_complianceLight.AuditTrail(commandLight, null);
                    }
                }
                catch (Exception ex)
                {
                    if (null != this.m_complianceLight)
                    {
                        IComplianceLightCommand commandLight = cmd as IComplianceLightCommand;
                        // Failures, a denied permission included, are audited with their
                        // exception, and then the original exception is rethrown unchanged.
                        this.m_complianceLight.AuditTrail(commandLight, ex);
                    }

                    throw;
                }
            }
            finally
            {
                //
                // after command
                //
                this.OnCommandEnd(e);
            }

            return retVal;
        }

        public IAsyncResult BeginInvoke(ICommand cmd, AsyncCallback callback, object asyncState)
        {
            if (m_commandRunning)
            {
                throw new ApplicationCommandException(Resources.ErrMsg_AnotherCommandIsRunning);
            }

            // The delegate wraps _Invoke rather than Invoke, so the worker thread never tests or
            // resets m_commandRunning. The flag set below stays true until EndInvoke runs. A
            // caller that never calls EndInvoke leaves IsCommandRunning true, and every later
            // Invoke or BeginInvoke throws.
            var invoker = new CommandHistory.InvokeCommand(this._Invoke);
            try
            {
                this.m_commandRunning = true;
                // Delegate BeginInvoke queues _Invoke on a thread-pool thread, so CommandStart,
                // CommandEnd and the compliance calls for this command run off the caller's
                // thread.
                var asyncResult = invoker.BeginInvoke(cmd, callback, asyncState);
                return asyncResult;
            }
            catch (Exception ex_BeginInvoke)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex_BeginInvoke,
                    AppCommandContext.CatError);
                this.m_commandRunning = false;
                throw;
            }
        }

        public object EndInvoke(IAsyncResult result)
        {
            try
            {
                // The cast only succeeds for the IAsyncResult returned by BeginInvoke above. Its
                // AsyncDelegate is the invoker created there, which is needed to call the matching
                // EndInvoke.
                AsyncResult asyncResult = (AsyncResult)result;
                CommandHistory.InvokeCommand invoker = (CommandHistory.InvokeCommand)asyncResult.AsyncDelegate;
                // Rethrows any exception the command raised on the worker thread; the finally
                // block still clears the running flag.
                var retVal = invoker.EndInvoke(result);
                return retVal;
            }
            finally
            {
                this.m_commandRunning = false;
            }
        }
        /// <summary>
        /// Empties the undo/redo history. StartMethodEditing and EndMethodEditing also call it
        /// every time.
        /// </summary>
        public void Clear()
        {
            this.commandHistory.Clear();
        }

        public bool CanUndo
        {
            get { return this.commandHistory.CanUndo; }
        }

        public bool CanRedo
        {
            get { return this.commandHistory.CanRedo; }
        }

        /// <summary>
        /// Undo and Redo go straight to the history. No permission check, audit entry, command
        /// event or running-flag test applies to them.
        /// </summary>
        public object Undo()
        {
            return this.commandHistory.Undo();
        }

        public object Redo()
        {
            return this.commandHistory.Redo();
        }

        public void RegisterLogListener(ILogListener listener)
        {
            this.commandHistory.RegisterLogListener(listener);
        }
        public void RevokeLogListener(ILogListener listener)
        {
            this.commandHistory.RevokeLogListener(listener);
        }

        #endregion

        #region Script
        /// <summary>
        /// Begin a script async
        /// </summary>
        /// <param name="commandAssemblies">the full path of the assemblies containing commands. Only the commands in these assemblies can be accessed in the script. Must not be null.</param>
        /// <param name="referenceAssemblies">the additional assemblies to be referenced. </param>
        /// <param name="imports">the additional namespaces to be imported. </param>
        /// <param name="debug">whether to debug the script or not. </param>
        /// <param name="language">C# or VisualBasic</param>
        /// <param name="scriptCode">the text reader of the script. Must not be null.</param>
        /// <param name="customStub">a custom object passed to the script host.</param>
        /// <param name="callback">the callback invoked when the script has finished.</param>
        /// <param name="asyncState">A custom defined state object.</param>
        /// <returns>IAsyncResult</returns>
        public IAsyncResult BeginScript(
            string[] commandAssemblies,
            string[] referenceAssemblies,
            string[] imports,
            bool debug,
            string language,
            TextReader scriptCode,
            MarshalByRefObject customStub,
            AsyncCallback callback,
            object asyncState)
        {
            lock (this.lockObject)
            {
                // Only one script may run at a time. The slot is freed by AsyncScriptEnd from the
                // script's completion callback, not by EndScript.
                if (null != asyncScript)
                {
                    throw new InvalidOperationException(ExceptionMessages.ScriptAlreadyRunning);
                }
                try
                {
                    // The field is set before the script starts, so a completion callback that
                    // fires quickly clears it afterwards rather than being overwritten. That
                    // callback waits on lockObject until this method returns.
                    this.asyncScript = new AsyncScript(this, callback, asyncState);
                    IAsyncResult retVal = this.asyncScript.BeginRun(commandAssemblies, referenceAssemblies,
                        imports, debug, language, scriptCode, customStub);
                    return retVal;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex,
                        AppCommandContext.CatError);
                    // Resetting on failure lets a later BeginScript start instead of throwing
                    // ScriptAlreadyRunning.
                    this.asyncScript = null;
                    throw;
                }
            }
        }

        public object EndScript(IAsyncResult result)
        {
            // Only collects the script's result. The running-script slot has already been cleared
            // by the completion callback.
            return ScriptHost.EndRun(result);
        }

        internal void AsyncScriptEnd(AsyncScript script)
        {
            lock (this.lockObject)
            {
                this.asyncScript = null;
            }
        }
        #endregion

        #region Private Class
        /// <summary>
        /// Inside AppCommandContext this name hides the base class, so CommandHistory and
        /// CommandHistory.InvokeCommand here resolve through this subclass.
        /// </summary>
        internal class CommandHistory : Agilent.MassSpectrometry.CommandModel.CommandHistory
        {
            internal CommandHistory(int capacity)
                : base(capacity)
            { }
        }


        #endregion


        #region Trace

        private const string CatBase = "AppCommand.AppCommandContext";
        private const string CatError = "[ERROR] AppCommand.AppCommandContext";
        private const string CatVerbose = "[VERBOSE] AppCommand.AppCommandContext";

        #endregion

        #region AsyncScript Start/End

        internal class AsyncScript
        {
            #region Constructor/Finalizer

            internal AsyncScript(AppCommandContext context, AsyncCallback callback, object state)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Constructor", AsyncScript.CatVerbose);
                this.commandContext = context;
                this.asyncCallback = callback;
                this.asyncState = state;
            }

            ~AsyncScript()
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finalizer", AsyncScript.CatVerbose);
                this.Dispose(false);
            }

            #endregion

            #region Dispose
            private void Dispose()
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Dispose", AsyncScript.CatVerbose);
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }


            /// <summary>
            /// Releases nothing. Calling Dispose() mainly keeps the finalizer and its trace line
            /// from running.
            /// </summary>
            private void Dispose(bool disposing)
            {
            }
            #endregion

            #region Script Call

            internal IAsyncResult BeginRun(
                string[] commandAssemblies,
                string[] referenceAssemblies,
                string[] imports,
                bool debug,
                string language,
                TextReader scriptCode,
                MarshalByRefObject customStub
                )
            {

                ScriptParameters parameters = new ScriptParameters(
                    customStub,
                    this.commandContext,
                    commandAssemblies,
                    debug,
                    language,
                    scriptCode
                );

                parameters.ReferenceAssemblies = referenceAssemblies;
                parameters.Imports = imports;

                // The host calls back into this object rather than into the caller's callback, so
                // the context slot is cleared first. The caller's asyncState is passed through, so
                // the returned IAsyncResult carries it.
                IAsyncResult result = Agilent.MassSpectrometry.CommandModel.ScriptHost.BeginRun(
                    parameters,
                    new AsyncCallback(this.AsyncCallback),
                    this.asyncState);

                return result;

            }
            private void AsyncCallback(IAsyncResult result)
            {
                try
                {
                    try
                    {
                        //
                        // tell app that we have finished
                        //
                        this.commandContext.AsyncScriptEnd(this);
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex,
                            AsyncScript.CatError);

                        throw;
                    }

                }
                finally
                {
                    try
                    {
                        if (null != this.asyncCallback)
                        {
                            this.asyncCallback.Invoke(result);
                        }
                    }
                    catch (Exception ex_Callback)
                    {
                        System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex_Callback,
                            AsyncScript.CatError);

                        throw;
                    }
                    finally
                    {
                        // Always runs, even when clearing the slot or the caller's callback threw,
                        // so the finalizer is suppressed once the script has finished.
                        this.Dispose();
                    }

                }
            }
            #endregion

            #region Trace

            private const string CatBase = "AppCommandContext.AsyncScript";
            private const string CatError = "[ERROR] AppCommandContext.AsyncScript";
            private const string CatVerbose = "[VERBOSE] AppCommandContext.AsyncScript";

            #endregion

            #region Fields

            private AppCommandContext commandContext = null;
            private AsyncCallback asyncCallback = null;
            private object asyncState = null;

            #endregion
        }
        #endregion

        #region Fields
        private EventHandlerSet eventHandlerSet = null;
        private CommandHistory commandHistory = null;
        private AsyncScript asyncScript = null;
        private BatchDataSet batchDataSet = null;
        private MethodDataSet methodDataSet = null;
        private object lockObject = new object();
        private IComplianceLight m_complianceLight = null;
        private INumericFormat m_numberFormat = null;
        private bool m_commandRunning = false;

        #endregion
    }
}
