using System;
using System.ComponentModel;
using System.Threading;
using AGInterfaces.UI;
using Xunit;

namespace Tests.Contract
{
    public class BackgroundWorkerWithTokenTests
    {
        /// <summary>
        /// The runs of these tests report to a context of their own: xunit's context of the test counts the runs begun under it
        /// and, when one ends after the test, goes on with the next tests on the pool thread that ended it, away from the
        /// thread that made the shared main window.
        /// </summary>
        private static void OwnContext() => SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());

        private static RunWorkerCompletedEventArgs RunToEnd(BackgroundWorkerWithToken worker, Action afterStart = null)
        {
            OwnContext();
            RunWorkerCompletedEventArgs completed = null;
            using (var done = new ManualResetEventSlim())
            {
                worker.RunWorkerCompleted += (s, e) => { completed = e; done.Set(); };
                worker.RunWorkerAsync("argument");
                afterStart?.Invoke();
                Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            }
            return completed;
        }

        [Fact]
        public void CancelAsync_CancelsTheTokenDoWorkWaitsOn()
        {
            var worker = new BackgroundWorkerWithToken { WorkerSupportsCancellation = true };
            using (var started = new ManualResetEventSlim())
            {
                worker.DoWork += (s, e) =>
                {
                    var token = ((BackgroundWorkerWithToken)s).CancellationToken;
                    started.Set();
                    e.Cancel = token.WaitHandle.WaitOne(TimeSpan.FromSeconds(10));
                };
                var completed = RunToEnd(worker, () => { Assert.True(started.Wait(TimeSpan.FromSeconds(10))); worker.CancelAsync(); });

                Assert.True(completed.Cancelled);
                Assert.Null(completed.Error);
            }
            SpinWait.SpinUntil(() => !worker.IsBusy, TimeSpan.FromSeconds(5));
            Assert.False(worker.IsBusy);
        }

        /// <summary>A cancel made as soon as the run is asked for, before its thread has begun DoWork, is the run's (the trips
        /// selector cancels its load so when a second change comes at once, and restarts it once cancelled).</summary>
        [Fact]
        public void CancelAsync_MadeBeforeDoWorkBegins_CancelsThatRun()
        {
            var worker = new BackgroundWorkerWithToken { WorkerSupportsCancellation = true };
            worker.DoWork += (s, e) =>
            {
                Thread.Sleep(200); // the pool thread is late
                e.Cancel = ((BackgroundWorkerWithToken)s).CancellationToken.WaitHandle.WaitOne(TimeSpan.FromSeconds(5));
            };
            Assert.True(RunToEnd(worker, worker.CancelAsync).Cancelled);
        }

        [Fact]
        public void DoWorkResultAndErrorReachRunWorkerCompleted()
        {
            var worker = new BackgroundWorkerWithToken();
            worker.DoWork += (s, e) => e.Result = "done with " + e.Argument;
            Assert.Equal("done with argument", RunToEnd(worker).Result);

            var failing = new BackgroundWorkerWithToken();
            failing.DoWork += (s, e) => throw new InvalidOperationException("boom");
            var completed = RunToEnd(failing);
            Assert.IsType<InvalidOperationException>(completed.Error);
            Assert.False(completed.Cancelled);
        }

        [Fact]
        public void CallsTheWorkerDoesNotAllowThrow()
        {
            OwnContext();
            var worker = new BackgroundWorkerWithToken();
            Assert.Throws<InvalidOperationException>(() => worker.CancelAsync());
            Assert.Throws<InvalidOperationException>(() => worker.ReportProgress(10));

            using (var release = new ManualResetEventSlim())
            {
                worker.DoWork += (s, e) => release.Wait(TimeSpan.FromSeconds(10));
                worker.RunWorkerAsync();
                Assert.Throws<InvalidOperationException>(() => worker.RunWorkerAsync());
                release.Set();
            }
        }

        [Fact]
        public void ProgressBeforeAnyRun_IsReportedOnTheCallingThread()
        {
            var worker = new BackgroundWorkerWithToken { WorkerReportsProgress = true };
            int thread = -1;
            ProgressChangedEventArgs progress = null;
            worker.ProgressChanged += (s, e) => { progress = e; thread = Thread.CurrentThread.ManagedThreadId; };

            worker.ReportProgress(40, "state");

            Assert.Equal(40, progress.ProgressPercentage);
            Assert.Equal("state", progress.UserState);
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread);
            Assert.Equal(CancellationToken.None, worker.CancellationToken);
        }
    }
}
