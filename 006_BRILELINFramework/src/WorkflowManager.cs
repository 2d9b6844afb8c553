/*
 * Runs XAML workflows inside a child AppDomain that loads the custom libraries, fed from a queue
 * served by one background thread. The worker takes queued RunWorkflowArgs under the queue's lock
 * and hands each to WorkflowManagerImpl. That class passes the inputs into the child domain
 * through SetData and runs the workflow there with DoCallBack. The outcome comes back as a
 * RemoteObject that the remote server's notify handler stores in this domain's data. Initialize
 * starts the worker, server and domain; ReInitialize swaps the domain for newly copied libraries;
 * Terminate stops all three.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Runtime.Remoting;
using System.Threading;
using System.Threading.Tasks;
using System.Activities;
using System.Activities.XamlIntegration;
using System.Reflection;

namespace BRILELIN.Framework
{
    [Serializable]
    class WorkflowManager
    {
        /// <summary>
        /// Raised with no null check, so a handler must be attached before Initialize, ReInitialize
        /// or the worker's first item, or those calls throw NullReferenceException.
        /// </summary>
        public event Action<string> LogEvent;

        #region [ WorkflowManager.WorkflowManagerImpl Class ]
        [Serializable]
        private class WorkflowManagerImpl
        {
            private string url = "";
            /// <summary>
            /// The port that StartServer returns, passed to the child domain as a string under the
            /// key "prot".
            /// </summary>
            private int port;
            private RemoteServer server = new RemoteServer();
            
            /// <summary>
            /// Null whenever no child domain is loaded; CreateDomain refuses to run while it is
            /// set, and RemoveDomain resets it.
            /// </summary>
            private AppDomain newDomain = null;
            private BRILELINApplication brilelinApp;

            /// <summary>
            /// "Name=Version" entries of the libraries loaded by the latest CreateDomain, used as
            /// the old side of the next swap's log.
            /// </summary>
            private List<string> oldCusVersionList = new List<string>();

            public WorkflowManagerImpl()
            {
                brilelinApp = BRILELINApplication.GetBRILELINApplication();
            }

            public int StartServer(int port, string eqpid)
            {
                this.url = eqpid;
                this.port = server.StartServer(port, url);
                return this.port;
            }

            public void StopServer()
            {
                server.StopServer();

                if (newDomain != null)
                    RemoveDomain();
            }

            /// <summary>
            /// The order is fixed: the inputs go into the child's data first, and the notify
            /// handler is registered before DoCallBack so the child's version report is captured.
            /// Only then is the report read back.
            /// </summary>
            public string CreateDomain(string[] cusLibFiles)
            {
                if (newDomain != null)
                    throw new Exception("Cannot create domain because domain already created.");
                
                // With this domain's setup, so the child loads from the same application folder
                // (Mono otherwise starts it from the default domain's folder).
                newDomain = AppDomain.CreateDomain("CusLibDomain", null, AppDomain.CurrentDomain.SetupInformation);
                // Library names come without an extension: "CusLib" becomes "CusLib.dll", loaded
                // relative to the current directory.
                newDomain.SetData("cusLibFiles", cusLibFiles.ToList().ConvertAll(a => string.Format("{0}.dll", a)).ToArray());
                newDomain.SetData("fileList", Directory.GetFiles(Environment.CurrentDirectory, "*.xaml"));
                newDomain.SetData("activitys", new Dictionary<string, DynamicActivity>());
                
                newDomain.SetData("url", url);
                // The key is spelled "prot" here and in the callback; both must change together.
                newDomain.SetData("prot", port.ToString());

                server.AssignNotifyEvent((notify) =>
                {
                    AppDomain.CurrentDomain.SetData("notify", notify);
                });

                newDomain.SetData("brilelinApp", brilelinApp);
                // The callback runs in the child domain and reads its inputs from that domain's
                // data rather than from local variables.
                newDomain.DoCallBack(() =>
                {
                    AppDomain appDomain = AppDomain.CurrentDomain;

                    Dictionary<string, DynamicActivity> activitys = appDomain.GetData("activitys") as Dictionary<string, DynamicActivity>; 
                    string url = appDomain.GetData("url") as string;
                    string port = appDomain.GetData("prot") as string;
                    string[] files = appDomain.GetData("fileList") as string[];
                    string[] cusLibFiles = appDomain.GetData("cusLibFiles") as string[];

                    List<string> versionList = new List<string>();
                    // Convert.ToInt16 throws OverflowException for a port above 32767.
                    RemoteClient client = new RemoteClient(Convert.ToInt16(port), url);

                    Assembly asm = null;
                    foreach (string file in cusLibFiles)
                    {
                        asm = Assembly.LoadFrom(file);
                        versionList.Add(string.Format("{0}={1}", asm.GetName().Name, asm.GetName().Version.ToString()));
                    }
                    client.SendData(new RemoteObject(eNofifyType.Successful, versionList));

                    DynamicActivity a;
                    foreach (string file in files)
                    {
                        if (file.ToLower().EndsWith(".xaml"))
                        {
                            // Files that do not load as a DynamicActivity are skipped; the rest
                            // are keyed by file name without extension, so "Lot.xaml" is run as
                            // "Lot".
                            a = ActivityXamlServices.Load(file) as DynamicActivity;
                            if (a != null)
                                activitys.Add(Path.GetFileNameWithoutExtension(file), a);
                        }
                    }

                    appDomain.SetData("activitys", activitys);
                    appDomain.SetData("client", client);
                });

                List<string> val = (AppDomain.CurrentDomain.GetData("notify") as RemoteObject).Data as List<string>;
                string log =  string.Format("Old Dlls: {0} => New Dlls: {1}",
                                                    string.Join(",", oldCusVersionList),
                                                    string.Join(",", val));

                oldCusVersionList.Clear();
                oldCusVersionList.AddRange(val);

                return log;
            }

            public string GetCustomLibVersionInfo()
            {
                return string.Join(",", oldCusVersionList);
            }

            public void RemoveDomain()
            {
                if (newDomain != null)
                {
                    AppDomain.Unload(newDomain);
                    newDomain = null;
                }
            }

            /// <summary>
            /// Called with retryCount 0. Each run overwrites the child's inputs and the stored
            /// notification, so runs must not overlap; the worker's lock on the queue provides
            /// this, since doWorkChack is its only caller.
            /// </summary>
            public object RunWorkflow(string workflowName, string invoker, string messageName, object data, int retryCount)
            {
      
                try
                {
                    newDomain.SetData("workflowName", Path.GetFileNameWithoutExtension(workflowName));
                    newDomain.SetData("invoker", invoker);
                    newDomain.SetData("messageName", messageName);
                    newDomain.SetData("data", data);
                    newDomain.SetData("brilelinApp", brilelinApp);
                    server.AssignNotifyEvent((notify) =>
                    {
                        AppDomain.CurrentDomain.SetData("notify", notify);
                    });
                    newDomain.DoCallBack(doWorkNewDomain);

                    RemoteObject obj = AppDomain.CurrentDomain.GetData("notify") as RemoteObject;
                    // A Successful notification carries the workflow's result; a Failures one
                    // carries the exception that is thrown here.
                    if (obj.Type.Equals(eNofifyType.Successful))
                        return obj.Data;
                    else
                        throw obj.Data as System.Exception;
                }
                catch (System.IO.FileNotFoundException ex)
                {
                    // FileNotFoundException is retried after 10 ms. A call with retryCount 11
                    // rethrows, so one request gets at most 12 attempts (counts 0 to 11).
                    if (retryCount > 10)
                        throw ex;

                    Thread.Sleep(10);
                    return RunWorkflow(workflowName, invoker, messageName, data, retryCount + 1);
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Runs inside the child domain through DoCallBack. Success, a missing workflow and any
            /// exception are each sent back to the parent as a RemoteObject through the client that
            /// CreateDomain's callback stored.
            /// </summary>
            private void doWorkNewDomain()
            {
                AppDomain appDomain = AppDomain.CurrentDomain;
                RemoteClient client = appDomain.GetData("client") as RemoteClient;
                try
                {
                    string workflowName = appDomain.GetData("workflowName") as string;
                    string invoker = appDomain.GetData("invoker") as string;
                    string messageName = appDomain.GetData("messageName") as string;
                    object data = appDomain.GetData("data");
                    Dictionary<string, DynamicActivity> activitys = appDomain.GetData("activitys") as Dictionary<string, DynamicActivity>;

                    if (activitys.ContainsKey(workflowName))
                    {
                        var activity = activitys[workflowName];
                        if (activity != null)
                        {
                            Dictionary<string, object> arguments = new Dictionary<string, object>();
                            // Adds an input only when the activity declares an argument of that
                            // name, because WorkflowInvoker.Invoke rejects inputs the activity
                            // does not define.
                            Action<string, object> Assert = (key, value) =>
                            {
                                if (activity.Properties.Contains(key))
                                    arguments.Add(key, value);
                            };

                            // The "_GEM" marker is stripped from the invoker: "EQP01_GEM" arrives
                            // as "EQP01".
                            Assert("IN_INVOKER", invoker.Replace("_GEM", ""));
                            Assert("IN_MSG_NAME", messageName);
                            Assert("IN_DATA", data);

                            BRILELINApplication.GetBRILELINApplication().SetBRILELINApplication(appDomain.GetData("brilelinApp") as BRILELINApplication);

                            // The workflow runs synchronously; a missing OUT_RESULT output is
                            // reported as an empty string.
                            IDictionary<string, object> outputs = WorkflowInvoker.Invoke(activity, arguments);
                            client.SendData(new RemoteObject(eNofifyType.Successful, outputs.ContainsKey("OUT_RESULT") ? outputs["OUT_RESULT"] : ""));
                        }
                    }
                    else
                        client.SendData(new RemoteObject(eNofifyType.Failures,
                                                         new Exception(string.Format("Not found workflow file, File={0}, MessageName={1}", workflowName, messageName))));
                }
                catch (Exception ex)
                {
                    client.SendData(new RemoteObject(eNofifyType.Failures, ex));
                }
            }
        }
        #endregion

        /// <summary>
        /// Holds pending requests, and is also the lock and monitor object shared by RunWorkflow,
        /// the worker and ReInitialize.
        /// </summary>
        private Queue<RunWorkflowArgs> workList = new Queue<RunWorkflowArgs>();
        private WorkflowManagerImpl wfMgr;
        private string eqp = "";
        private Thread thread;

        public WorkflowManager()
        { }

        public void Initialize(string eqpid, string[] cusLibFiles)
        {
            eqp = eqpid;
            wfMgr = new WorkflowManagerImpl();
            startThread();

            int port = wfMgr.StartServer(8100, eqpid);
            LogEvent(string.Format("Started REMOTE_SVR  => SVR_PORT: {0}, URL: tcp://localhost:{1}/{2}", port, port, eqpid));
            wfMgr.CreateDomain(cusLibFiles);
        }

        ~WorkflowManager()
        {
            Terminate();
        }

        public string ReInitialize(List<string> customLibFileNames)
        {
            // The swap runs on a task, but Result blocks the caller until it finishes and rethrows
            // its failures wrapped in an AggregateException.
            Task<string> result = Task.Factory.StartNew<string>(new Func<string>(() =>
            {
                LogEvent("● 'custom library patch'  Started  in run-time ●");

                string log = "";
                // Holding the queue's lock keeps the worker from running workflows while the
                // domain is missing or being rebuilt.
                lock (workList)
                {
                    LogEvent("▶ STEP 1. Domain Unload");
                    // Unloading first, so the DLLs loaded in the domain are released before the
                    // copies below overwrite them.
                    wfMgr.RemoveDomain();

                    try
                    {
                        LogEvent("▶ STEP 2. Copy Files");
                        foreach (string file in Directory.GetFiles(@".\Custom Library"))
                        {
                            FileInfo src = new FileInfo(file);
                            FileInfo des = new FileInfo(string.Format(@".\{0}", src.Name));

                            File.Copy(src.FullName, des.FullName, true);
                            LogEvent(string.Format("\tCopy {0} => {1}", src.FullName, des.FullName));
                        }
                    }
                    finally
                    {
                        // In finally, so a domain is created again even when copying fails; the
                        // copy exception still propagates afterwards.
                        LogEvent("▶ STEP 3 Create Doamain & Load Dlls");

                        log = wfMgr.CreateDomain(customLibFileNames.ToArray());
                        LogEvent(log);
                    }
                }
                LogEvent("● 'custom library patch' Complete in run-time ●");

                return log;
            }));

            return result.Result;
        }

        public string GetCustomLibVersionInfo()
        {
            return wfMgr.GetCustomLibVersionInfo();
        }

        public void RunWorkflow(string workflowName, string invoker, string messageName, object data)
        {
            try
            {
                // Only queues the request and returns; the worker later stores the outcome in the
                // args' Result.
                RunWorkflow(new RunWorkflowArgs(workflowName, invoker, messageName, data));
            }
            catch (Exception ex) { throw ex; }
        }

        public void RunWorkflow(RunWorkflowArgs args)
        {
            lock (workList)
            {
                workList.Enqueue(args);
                Monitor.Pulse(workList);
            }
        }

        private void startThread()
        {
            stopThread();

            thread = new Thread(doWorkChack);
            // A background thread, so it does not keep the process alive once the host exits.
            thread.IsBackground = true;
            thread.Start();
        }

        public void stopThread()
        {
            if (thread != null)
            {
                thread.Abort();
                thread = null;
            }
        }

        private void doWorkChack()
        {
            while (true)
            {
                lock (workList)
                {
                    // Monitor.Wait releases the lock while waiting. The worker also keeps waiting
                    // while ReinitState.IsRunTimeWorking is true, even if requests are queued.
                    if (workList == null) LogEvent("workList is Null");
                    while (workList.Count == 0 || ReinitState.IsRunTimeWorking) Monitor.Wait(workList);

                    try
                    {
                        if (workList.Count() > 10) LogEvent(string.Format("Queue Count {0}", workList.Count()));

                        // Count shrinks with each Dequeue, so one pass handles about half the
                        // queue: with 4 items, i reaches 2 while 2 remain, and the outer loop
                        // takes those next without waiting.
                        for (int i = 0; i < workList.Count(); i++)
                        {
                            RunWorkflowArgs arg = workList.Dequeue();
                            // An exception ends this pass and is logged; the failed item is
                            // already dequeued and is dropped, while later items stay queued.
                            arg.Result = wfMgr.RunWorkflow(arg.Workflow, arg.Invoker, arg.Message, arg.Data, 0);

                            LogEvent(arg.GetLogString());
                        }
                    }
                    catch (Exception ex) { LogEvent(ex.ToString()); }
                }
            }
        }

        public void Terminate()
        {
            if (wfMgr != null)
            {
                // StopServer already unloads the domain, so the RemoveDomain below does nothing;
                // nulling wfMgr makes repeated calls skip this block.
                wfMgr.StopServer();
                wfMgr.RemoveDomain();
                // The channel is process-wide: the finalizer's Terminate must not stop a newer
                // manager's server.
                wfMgr = null;
            }

            stopThread();
        }
    }
}
