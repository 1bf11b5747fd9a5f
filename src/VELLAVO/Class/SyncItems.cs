/*
 * Runs queued restore jobs one at a time on the thread that calls Execute. AddItem appends
 * SyncItem entries under a lock on the list. Execute repeatedly takes the head item, passes its
 * command and file to PackageData.RestoreDb through Synchronizationdata, records the outcome in
 * the item's Status, and then removes it. The loop continues until Abort sets the terminate flag.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace VELLAVO.Class
{
    /// <summary>
    /// One queued job: the command and transaction file handed to RestoreDb, plus a Status that
    /// starts at -1 and later holds the integer value of dtoUseing, dtoOK or dtoFail.
    /// </summary>
    public class SyncItem
    {
        private QuanotraLs2Dll.tcmdname command;
        private string transactfile = "";

        private int status = -1;

        public QuanotraLs2Dll.tcmdname Command
        {
            get { return command; }
        }

        public string Transactfile
        {
            get { return transactfile; }
        }


        public int Status
        {
            get { return status; }
            set { status = value; }
        }


        public SyncItem(QuanotraLs2Dll.tcmdname cmd, string file)
        {
            command = cmd;
            transactfile = file;
            status = -1;
        }
    }

    /// <summary>
    /// A queue consumed from the front by Execute. AddItem and the removal in Execute both lock on
    /// the list itself, so items can be enqueued from another thread.
    /// </summary>
    public class SyncItems : List<SyncItem>
    {
        private PackageData packagedata1 = new PackageData();
        private TLog log3 = new TLog();
        private bool terminate = false;
        public EventOnprogress OnProgress = null;

        //若为真 则同步 返回True
        private bool Synchronizationdata(SyncItem item)
        {
            try
            {
                log3.addLog(System.DateTime.Now.Second.ToString() + item.Command + item.ToString());
                item.Status = (int)devicestatusoption.dtoUseing;
                // Handlers are attached only for this RestoreDb call and detached in finally, so
                // subscriptions do not pile up on the shared PackageData from one item to the
                // next.
                packagedata1.OnProgress += OnProgress;
                if (packagedata1.RestoreDb(item.Command, item.Transactfile))
                {
                    item.Status = (int)devicestatusoption.dtoOK;
                    return true;
                }
            }
            catch (Exception ex)
            { 
                log3.addLog(item.Command + " " + item.Transactfile + ": " + ex.Message);
            }
            finally
            {
                packagedata1.OnProgress -= OnProgress;
            }
            // Reached after a false RestoreDb result or a caught exception; in either case the
            // item ends as dtoFail.
            item.Status = (int)devicestatusoption.dtoFail;
            return false ;
        }

        public void Abort()
        { 
            terminate=true;
        }

        public void AddItem(QuanotraLs2Dll.tcmdname cmd,string file)
        { 
            SyncItem item=new SyncItem(cmd,file);
            lock (this) this.Add(item); 
        }
        public void Execute()
        { 
            // Clearing the flag lets Execute be started again after an Abort. The call blocks
            // until Abort is called and polls every 500 ms while the list is empty.
            terminate=false;
            while (!terminate)
            { 
                while (this.Count>0)
                {
                    if (terminate) break;
                    Synchronizationdata(this[0]);
                    // The head is removed whatever the result, so a failed item is not retried.
                    // Abort takes effect only between items.
                    lock (this) this.Remove(this[0]);
                    Thread.Sleep(100);
                }
                if (this.Count==0)
                {
                    Thread.Sleep(500);
                } 
            }

        }
    }


}
