using System;
using System.IO;
using System.Threading;
using MIR.Files.Retrieve.ViewModels;
using Xunit;

// The stand-in reservation host is one shared instance.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MIR.Files.Retrieve.Tests
{
    static class TestHost
    {
        /// <summary>
        /// Writes the stand-in host's data and points SMARTPOINT_HOST_DATA at it.
        /// </summary>
        public static void Data(params string[] lines)
        {
            string path = Path.Combine(Path.GetTempPath(), "mir-files-retrieve-host.txt");
            File.WriteAllLines(path, lines);
            Environment.SetEnvironmentVariable("SMARTPOINT_HOST_DATA", path);
        }

        /// <summary>
        /// Runs a search as the view does, on the given UI context, and waits until it has ended.
        /// </summary>
        public static RetrieveMIRViewModel Search(string pcc, RetrieveMIRViewModel vm = null, SynchronizationContext uiContext = null)
        {
            vm = vm ?? new RetrieveMIRViewModel();
            SynchronizationContext.SetSynchronizationContext(uiContext ?? new SynchronizationContext());
            vm.PCC = pcc;
            vm.RetrieveCommand.Execute(null);
            WaitUntil(() => vm.RetrieveCommand.CanExecute(null));
            return vm;
        }

        public static void WaitUntil(Func<bool> condition)
        {
            DateTime deadline = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < deadline)
            {
                Thread.Sleep(10);
            }
            Assert.True(condition());
        }
    }

    /// <summary>
    /// A UI thread that runs one thing at a time and does what the user does right after the first
    /// row is added.
    /// </summary>
    class OnFirstRow : SynchronizationContext
    {
        private Action action;

        public OnFirstRow(Action action)
        {
            this.action = action;
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            lock (this)
            {
                d(state);
                Action first = action;
                action = null;
                if (first != null)
                {
                    first();
                }
            }
        }
    }
}
