/*
 * Runs a two-way sync between two repositories: a forward pass from source to destination with one
 * merge rule, then a backward pass the other way with the second rule. Each pass loads both sides
 * in parallel. It then looks up the counterpart of every item on the sending side, merges the two,
 * stores any non-null result, and flushes the receiving repository unless test mode is on.
 * Cancellation is checked per item and, during loads and flushes, aborts the blocked thread.
 * Progress from both repositories and from the merge loop is raised again through a single
 * ProgressEvent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Lorbevel.IdpConnect.DataAccess;
using Lorbevel.IdpConnect.Sync.Merge;

namespace Lorbevel.IdpConnect.Sync
{
    [ComVisible(false)]
    public class SyncProcedure<T> : ISyncProcedureWithEvents where T: class
    {
        private readonly IRepository<T> _source;
        private readonly IRepository<T> _destination;
        private readonly IMerge<T> _mergeFromSourceToDestination;
        private readonly IMerge<T> _mergeFromDestinationToSource;
        private readonly bool _testMode;
        private readonly CancellationToken _cancellationToken;


        public event EventHandler<ProgressEventArgs> ProgressEvent;

        public SyncProcedure(IRepository<T> source, IRepository<T> destination, IMerge<T> mergeFromSourceToDestination, IMerge<T> mergeFromDestinationToSource, CancellationToken cancellationToken, bool testMode)
        {
            _source = source;
            _destination = destination;
            _mergeFromSourceToDestination = mergeFromSourceToDestination;
            _mergeFromDestinationToSource = mergeFromDestinationToSource;
            _cancellationToken = cancellationToken;
            _testMode = testMode;
            // Progress that either repository raises during loads and flushes is raised again
            // through this object's ProgressEvent, with the repository as sender.
            _source.ProgressEvent += OnProgressEvent;
            _destination.ProgressEvent += OnProgressEvent;
        }

        /// <summary>
        /// No exception escapes: cancellations and thread aborts are traced as stopped, anything
        /// else as unhandled, and a failure in the forward pass skips the backward pass.
        /// </summary>
        public void Run()
        {
            try
            {
                Stopwatch stopwatch = Stopwatch.StartNew();

                Trace.WriteLine($"Forward pass: {_source} => {_destination}...");
                Merge(_source, _destination, _mergeFromSourceToDestination, _cancellationToken);
                Trace.WriteLine($"Forward pass: {_source} => {_destination} finished.");

                Trace.WriteLine($"Backward pass: {_destination} => {_source}...");
                Merge(_destination, _source, _mergeFromDestinationToSource, _cancellationToken);
                Trace.WriteLine($"Backward pass: {_destination} => {_source} finished.");

                stopwatch.Stop();
                Trace.WriteLine($"Complete in {stopwatch.Elapsed}.");
            }
            catch (OperationCanceledException)
            {
                // operation cancelled
                Trace.TraceError(@"Stopped.");
            }
            catch (ThreadAbortException)
            {
                // do abort
                Trace.TraceError(@"Stopped.");
            }
            catch (AggregateException ex)
            {
                try
                {
                    // Handle counts the exception as handled when every inner exception is a
                    // ThreadAbortException; any other inner exception makes Handle throw, and the
                    // original aggregate is then traced.
                    ex.Flatten().Handle(ie => ie is ThreadAbortException);
                }
                catch (Exception)
                {
                    Trace.TraceError($@"Unhandled exception occurred: {ex}");
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError($@"Unhandled exception occurred: {ex}");
            }
        }


        protected void OnProgressEvent(object sender, ProgressEventArgs e)
        {
            ProgressEvent?.Invoke(sender, e);
        }

        private List<T> GetAllWithAbortOnCancel(IRepository<T> repo, CancellationToken token)
        {
            var thread = Thread.CurrentThread;
            // Registering the current thread's Abort lets cancellation interrupt a blocking
            // GetAll; if the token is already cancelled the abort happens at once, and disposing
            // the registration keeps a later cancellation from aborting the thread after the call
            // returns.
            using (token.Register(thread.Abort))
            {
                // Copies the repository's result into a new list owned by the caller.
                return new List<T>(repo.GetAll());
            }
        }

        private bool FlushWithAbortOnCancel(IRepository<T> repo, CancellationToken token)
        {
            var thread = Thread.CurrentThread;
            using (token.Register(thread.Abort))
            {
                // The same abort-on-cancel registration as in GetAllWithAbortOnCancel, here placed
                // around the repository's Flush.
                return repo.Flush();
            }
        }

        [SuppressMessage("ReSharper", "ObjectCreationAsStatement")]
        public void Merge(IRepository<T> src, IRepository<T> dst, IMerge<T> mrg, CancellationToken ct)
        {
            //required both load from DB at first then merge,
            List<T> allSourceValues = GetAllSourceAndPrefetchDest(src, dst, ct);

            Stopwatch stopwatch = Stopwatch.StartNew();
            var count = allSourceValues.Count;
            var index = 1;
            foreach (T item in allSourceValues)
            {
                // Cancellation between items throws OperationCanceledException, which Run catches,
                // so changes already stored in this pass are not flushed.
                ct.ThrowIfCancellationRequested();

                // With a UserRepository as destination, this is answered from the cache the
                // prefetch filled, or by an IDP lookup on a miss.
                T dstTemp = dst.GetBy(item);
                dstTemp = mrg.Merge(dstTemp, item);
                // Only Store is guarded; an exception from GetBy or Merge, such as the email
                // mismatch in MergeUserFromALMToIDP, ends the pass and is caught by Run.
                try
                {
                    if (dstTemp != null)
                        dst.Store(dstTemp);
                }
                catch (Exception ex)
                {
                    Trace.TraceError($"Error in processing {item} : {ex.Message}");
                }

                // Reports every tenth item: 25 items give events at 10 and 20, and the event after
                // the loop then reports 25 of 25.
                if (index % 10 == 0)
                {
                    var i = index;
                    OnProgressEvent(this, new ProgressEventArgs(i, count));
                }

                index++;
            }
            OnProgressEvent(this, new ProgressEventArgs(count, count));

            stopwatch.Stop();
            Trace.WriteLine($"Pass finished in {stopwatch.Elapsed}. Saving changes.");

            // In test mode nothing is flushed, so stored changes stay only in the destination
            // repository's pending queues and cache.
            if (!_testMode)
                FlushWithAbortOnCancel(dst, ct);
        }

        /// <summary>
        /// Loading all source data and prefetching dest data before merging (for quite significant enchancement of merging speed because loading data VS destination rep can't be parallelized)
        /// </summary>
        /// <param name="src">source stream of items</param>
        /// <param name="dst">destination stream of items</param>
        /// <param name="ct">task cancellation token</param>
        /// <returns>list of source with prefetched data</returns>
        private List<T> GetAllSourceAndPrefetchDest(IRepository<T> src, IRepository<T> dst, CancellationToken ct)
        {
            var totalStopwatch = Stopwatch.StartNew();
            Trace.WriteLine($@"Loading of data is started.");
            try
            {
                var sourceLoader = Task.Factory.StartNew(() => GetAllWithAbortOnCancel(src, ct));
                var destinationLoader = Task.Factory.StartNew(() => GetAllWithAbortOnCancel(dst, ct));

                //if any task failed, rethrow exception without waiting second task
                Task.WaitAny(sourceLoader, destinationLoader);
                // If the task that finished first has faulted, Wait on it throws its failure as an
                // AggregateException right away instead of waiting for the other load; a later
                // fault in the other task comes out of WaitAll instead.
                if (sourceLoader.IsFaulted || destinationLoader.IsFaulted)
                    (sourceLoader.IsFaulted ? sourceLoader : destinationLoader).Wait();

                // So now wait till both tasks finished
                Task.WaitAll(sourceLoader, destinationLoader);
                // Only the source list is returned; the destination load serves to fill that
                // repository's cache for the GetBy calls in Merge.
                var allSrcValues = sourceLoader.Result;
                return allSrcValues;

            }
            finally
            {
                // Runs whether loading succeeded or threw, so the load time is traced either way.
                totalStopwatch.Stop();
                Trace.WriteLine($@"Loading of data is finished in {totalStopwatch.Elapsed}.");
            }
        }
    }
}
