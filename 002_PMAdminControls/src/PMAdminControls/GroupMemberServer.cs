/*
 * Wraps one named server of a computer group in a retrying front end over a COM service object
 * created on that server. Each public and internal call goes through with_retries, which gets the
 * cached proxy from Ensure and runs a delegate against it. On any exception it drops that proxy,
 * so the next Ensure builds a new one, and then rethrows to Functional.with_retries. The proxy
 * field is shared by all calls and guarded by locking on the instance. Report queries fetch a
 * report manager on each attempt and add this server's name, and in two calls the group name, to
 * the caller's arguments.
 */
namespace PMAdminControls
{
    using System;
    using Evtenia.Utils;
    using autoconfigLib;
    using PMAdminControls.Utils;

    /// <summary>
    /// Represents of server that is a member of a computer group that 
    /// has a complete list of member computers from comMgmt;
    /// </summary>
    public sealed class GroupMemberServer
    {
        /// <summary>
        /// Cached COM proxy; null until the first Ensure and reset to null whenever a call through
        /// it throws.
        /// </summary>
        private SavexSrvcLib.ISavex savexsrvc;
        private string serverName;
        private string groupName;
        /// <summary>
        /// Passed unchanged to Functional.with_retries on every call.
        /// </summary>
        private readonly uint retry_count;

        public GroupMemberServer(string strServerName, string strGroupName, uint retry_count)
        {
            serverName = strServerName;
            groupName = strGroupName;
            this.retry_count = retry_count;
        }

        /// <summary>
        /// Lazily creates the proxy on serverName, so construction never contacts the server and
        /// the first real call pays the creation cost.
        /// </summary>
        private  SavexSrvcLib.ISavex Ensure()
        {
            lock (this)
            {
                if (savexsrvc == null)
                {
                    savexsrvc = Com.CreateObject<SavexSrvcLib.ISavex, SavexSrvcLib.SavexMgrClass>(serverName);
                }
                return savexsrvc;
            }
        }

        /// <summary>
        /// Runs del against the current proxy inside Functional.with_retries; every member below
        /// that talks to the server goes through here.
        /// </summary>
        private T with_retries<T>(Func<SavexSrvcLib.ISavex, T> del)
        {
            return Functional.with_retries(retry_count, () =>
            {
                // Ensure is called inside the retried block, so an attempt that follows a failure
                // gets a freshly created proxy rather than the one that threw.
                SavexSrvcLib.ISavex svr = Ensure();
                try
                {
                    return del(svr);
                }
                catch
                {
                    lock (this)
                    {
                        // Only clear the field if it still holds the proxy that failed; another
                        // thread may already have replaced it with a new, working one.
                        if (savexsrvc == svr)
                        {
                            savexsrvc = null;
                        }
                    }
                    // Rethrowing keeps the original exception visible to the retry helper and,
                    // after the last attempt, to the caller.
                    throw;
                }
            });
        }

        public string Name
        {
            get
            {
                return serverName;
            }
        }

        public PMX_CAPS Capabilities
        {
            get
            {
                return with_retries<PMX_CAPS>(
                    delegate(SavexSrvcLib.ISavex svr)
                    {
                        // The raw COM result is cast straight to PMX_CAPS, so the service's flag
                        // values must match that enum.
                        return (PMX_CAPS)svr.GetCapablities();
                    }
                );
            }
        }


        /// <summary>
        /// Forwards a report query for this server; the group comes from the caller's serverGroup,
        /// not from groupName.
        /// </summary>
        public object GetReportData(
            int lId,
            DateTime periodStart,
            DateTime periodEnd,
            int lFormat,
            int lServerMode,
            object serverGroup,
            int lJobMode,
            int lDirection,
            int lAggregation,
            int lDuration,
            int lTopNSize
        )
        {
            return with_retries<object>(
                delegate(SavexSrvcLib.ISavex svr)
                {
                    // The report manager is fetched again on every attempt, so it always belongs
                    // to the current proxy. A failed cast here also clears the cached proxy.
                    ReportManagerLib.RprtManager mgr = (ReportManagerLib.RprtManager)svr.GetReportManager();
                    return mgr.GetReportData(
                            lId,
                            periodStart,
                            periodEnd,
                            lFormat,
                            lServerMode,
                            serverName,
                            serverGroup,
                            lJobMode,
                            lDirection,
                            lAggregation,
                            lDuration,
                            lTopNSize
                    );
                }
            );
        }

        /// <summary>
        /// Carries a COM method's return value together with its out parameter, because an
        /// anonymous method cannot assign to an out parameter of the method that encloses it.
        /// </summary>
        public struct Pair
        {
            public object retval;
            public object outval;
            public Pair(object retval, object outval)
            {
                this.retval = retval;
                this.outval = outval;
            }
        }

        /// <summary>
        /// Unlike GetReportData, this query uses the stored groupName alongside serverName.
        /// </summary>
        public Pair GetMessageCounts(DateTime dStart, int lServerMode, int lJobMode, int lDirection, int lDuration, short[] requiredCategories)
        {
            return with_retries<Pair>(
                delegate(SavexSrvcLib.ISavex svr)
                {
                    ReportManagerLib.RprtManager mgr = (ReportManagerLib.RprtManager)svr.GetReportManager();
                    object outparam;
                    // The out value is captured in a local and returned in a Pair, so each retry
                    // attempt produces its own pair.
                    object retparam = mgr.GetMessageCounts(dStart, lServerMode, serverName, groupName, lJobMode, lDirection, lDuration, requiredCategories, out outparam);
                    return new Pair(retparam, outparam);
                }
            );
        }

        /// <summary>
        /// Like GetMessageCounts, this query is scoped by both serverName and groupName.
        /// </summary>
        internal object GetAverageDailyVolumes(int lServerMode, int lJobMode, int lDirection, short[] requiredCategories)
        {
            return with_retries<object>(
                delegate(SavexSrvcLib.ISavex svr)
                {
                    ReportManagerLib.RprtManager mgr = (ReportManagerLib.RprtManager)svr.GetReportManager();
                    return mgr.GetAverageDailyVolumes(lServerMode, serverName, groupName, lJobMode, lDirection, requiredCategories);
                }
            );
        }

        /// <summary>
        /// The caller supplies the group and instance, and only serverName comes from this object.
        /// </summary>
        internal Pair GetDailyRtfs(int lExtraDays, int lServerMode, object group, string instance, int lJobMode, int lDirection, bool padding, short[] quarCategories)
        {
            return with_retries<Pair>(
                delegate(SavexSrvcLib.ISavex svr)
                {
                    ReportManagerLib.RprtManager mgr = (ReportManagerLib.RprtManager)svr.GetReportManager();
                    object outparam;
                    object retparam = mgr.GetDailyRtfs(lExtraDays, lServerMode, serverName, group, instance, lJobMode, lDirection, padding, quarCategories, out outparam);
                    return new Pair(retparam, outparam);
                }
            );
        }

        /// <summary>
        /// Neither serverName nor groupName is passed, so the result depends only on the caller's
        /// arguments and which server answers.
        /// </summary>
        internal object GetReportMetaData(int lID, int lFormat, int lServerMode, int lJobMode, int lDirection, int lAggregation)
        {
            return with_retries<object>(
                delegate(SavexSrvcLib.ISavex svr)
                {
                    ReportManagerLib.RprtManager mgr = (ReportManagerLib.RprtManager)svr.GetReportManager();
                    return mgr.GetReportMetaData(lID, lFormat, lServerMode, lJobMode, lDirection, lAggregation);
                }
            );
        }

        /// <summary>
        /// The group is the caller's string argument, not the stored groupName.
        /// </summary>
        internal Pair GetDailyQuarItemCounts(int lExtraDays, int lServerMode, string group, int lJobMode, int lDirection, bool padding, short[] quarDbFolderCategories)
        {
            return with_retries<Pair>(
                delegate(SavexSrvcLib.ISavex svr)
                {
                    ReportManagerLib.RprtManager mgr = (ReportManagerLib.RprtManager)svr.GetReportManager();
                    object outparam;
                    object retparam = mgr.GetDailyQuarItemCounts(lExtraDays, lServerMode, serverName, group, lJobMode, lDirection, padding, quarDbFolderCategories, out outparam);
                    return new Pair(retparam, outparam);
                }
            );
        }

        /// <summary>
        /// The service's status object is cast to the log sink interface, and a failed cast counts
        /// as a failed attempt.
        /// </summary>
        internal SellaDex.IEvteniaLogSink GetStatus(string jobname)
        {
            return with_retries<SellaDex.IEvteniaLogSink>(
                delegate(SavexSrvcLib.ISavex svr)
                {
                    return (SellaDex.IEvteniaLogSink)svr.GetStatus(jobname);
                }
            );
        }

        internal string GetComputerClusterName(SavexSrvcLib.EComputerClusterNameFormat eComputerClusterNameFormat)
        {
            return with_retries<string>(
                delegate(SavexSrvcLib.ISavex svr)
                {
                    return svr.GetComputerClusterName(eComputerClusterNameFormat);
                }
            );
        }

        internal SavexDefs.JobStatus.SVX_JOB_STATUS GetJobState(string jobName)
        {
            return with_retries<SavexDefs.JobStatus.SVX_JOB_STATUS>(
                delegate(SavexSrvcLib.ISavex svr)
                {
                    return (SavexDefs.JobStatus.SVX_JOB_STATUS)svr.GetJobState(jobName);
                }
            );
        }

        internal SavexDefs.OutbreakStatus.SVX_OUTBREAK_STATUS? GetOutbreakStatus(string jobName)
        {
            // with_retries is typed to the non-nullable enum, so the result is converted
            // implicitly and this method itself never yields null.
            return with_retries<SavexDefs.OutbreakStatus.SVX_OUTBREAK_STATUS>(
                delegate(SavexSrvcLib.ISavex svr)
                {
                    return (SavexDefs.OutbreakStatus.SVX_OUTBREAK_STATUS)svr.GetOutbreakStatus(jobName);
                }
            );
        }


        /// <summary>
        /// Holds the two out parameters of GetUpdateStatus so they can leave the retried delegate.
        /// </summary>
        public struct UpdateStatusOuts
        {
            public object status;
            public object time;
            public UpdateStatusOuts(object status, object time)
            {
                this.status = status;
                this.time = time;
            }
        }

        internal UpdateStatusOuts GetUpdateStatus()
        {
            return with_retries<UpdateStatusOuts>(
                delegate(SavexSrvcLib.ISavex svr)
                {
                    object status, time;
                    // Both values are returned as untyped objects exactly as the COM call produced
                    // them.
                    svr.GetUpdateStatus(out status, out time);
                    return new UpdateStatusOuts(status, time);
                }
            );
        }
    }
}
