using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MIR.Files.Retrieve.ViewModels;
using Travelport.Smartpoint.Helpers.UI;
using Xunit;

namespace MIR.Files.Retrieve.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// Flattens a row in the order the expected arrays use: number, date, printer, locator,
        /// passenger, ticket, segment.
        /// </summary>
        private static string[] Row(MirFileData row)
        {
            return new[] { row.Seq_number, row.Date, row.Mir_printer, row.Locator, row.Passenger, row.Ticket_number, row.Segment };
        }

        private static void ThreeRecords()
        {
            TestHost.Data(
                "SYSTEM;GALILEO",
                "OFFICE;7ABC",
                "MIR;7ABC;10041;02DEC26;PRN001;K7Q2ZD;SMITH/JOHN MR;;",
                "MIR;7ABC;10042;03DEC26;PRN001;L8R3XA;MILLER/ANNA MS;;",
                "MIR;7ABC;10043;05DEC26;PRN002;M9S4YB;BROWN/PAUL MR;;");
        }

        [Fact]
        public void GalileoSearchListsRecordsNewestFirst()
        {
            TestHost.Data(
                "SYSTEM;GALILEO",
                "OFFICE;7ABC",
                "MIR;7ABC;10041;02DEC26;PRN001;K7Q2ZD;SMITH/JOHN MR;1254567890123;BA 117 12DEC LHR JFK",
                "MIR;7ABC;10043;05DEC26;PRN002;M9S4YB;;1257654321098;AF 006 20DEC CDG JFK",
                "MIR;7ABC;10042;03DEC26;PRN001;L8R3XA;MILLER/ANNA MS;;");

            RetrieveMIRViewModel vm = TestHost.Search("7abc");

            Assert.Equal(3, vm.MyList.Count);
            // Blank passenger, ticket and segment lines read as null; MILLER/ANNA MS, 14
            // characters, gains 3 spaces to its 17-character screen width.
            Assert.Equal(new[] { "10043", "05DEC26", "PRN002", "M9S4YB", null, "1257654321098", "AF 006 20DEC CDG JFK " }, Row(vm.MyList[0]));
            Assert.Equal(new[] { "10042", "03DEC26", "PRN001", "L8R3XA", "MILLER/ANNA MS   ", null, null }, Row(vm.MyList[1]));
            Assert.Equal(new[] { "10041", "02DEC26", "PRN001", "K7Q2ZD", "SMITH/JOHN MR    ", "1254567890123", "BA 117 12DEC LHR JFK " }, Row(vm.MyList[2]));
            Assert.Equal("3 available for retrieving MIR files found in PCC 7ABC", vm.LabelRespons);
        }

        [Fact]
        public void OtherLayoutReadsPrinterFromLniata()
        {
            TestHost.Data(
                "SYSTEM;APOLLO",
                "OFFICE;1XY",
                "MIR;1XY;20001;02DEC26;LN0042;K7Q2ZD;SMITH/JOHN MR;1254567890123;BA 117 12DEC LHR JFK",
                "MIR;1XY;20002;03DEC26;LN0043;L8R3XA;MILLER/ANNA MS;;");

            RetrieveMIRViewModel vm = TestHost.Search("1xy");

            // A system other than Galileo shows no date, locator or ticket line, so those stay
            // null, and the printer comes from OUTPUT LNIATA.
            Assert.Equal(new[] { "20002", null, "LN0043", null, "MILLER/ANNA MS   ", null, null }, Row(vm.MyList[0]));
            Assert.Equal(new[] { "20001", null, "LN0042", null, "SMITH/JOHN MR    ", null, "BA 117 12DEC LHR JFK " }, Row(vm.MyList[1]));
            Assert.Equal("2 available for retrieving MIR files found in PCC 1XY", vm.LabelRespons);
        }

        [Fact]
        public void SearchStopsWithTheReasonOnItsLabel()
        {
            // SIGNED OFF makes the host answer ERR: SIGN ON to the office entry.
            TestHost.Data("SYSTEM;GALILEO", "SIGNED OFF", "OFFICE;7ABC");
            Assert.Equal("Please sign in", TestHost.Search("7ABC").LabelRespons);

            TestHost.Data("SYSTEM;GALILEO", "OFFICE;7ABC", "OFFICE;9SB1;SB", "MIR;9SB1;10041;02DEC26;PRN001;K7Q2ZD;SMITH/JOHN MR;;");
            // 8XYZ matches no OFFICE line, so the host answers ERR: INVALID PCC.
            Assert.Equal("Please check PCC", TestHost.Search("8XYZ").LabelRespons);
            // 9SB1 is marked SB, so HQC answers RESTRICTED -NON SS and no rows are listed although
            // the office has a MIR record.
            RetrieveMIRViewModel vm = TestHost.Search("9sb1");
            Assert.Equal("9SB1 is a Service Bureau", vm.LabelRespons);
            Assert.Empty(vm.MyList);

            Assert.False(new RetrieveMIRViewModel { PCC = "" }.RetrieveCommand.CanExecute(null));
        }

        [Fact]
        public void ReplyThatIsNoRecordEndsTheSearch()
        {
            ThreeRecords();

            // The agent leaves the office in the terminal while the search walks its records.
            RetrieveMIRViewModel vm = TestHost.Search("7ABC", null, new OnFirstRow(() => UIHelper.Instance.CurrentTEControl.Connection.CommunicationFactory.SendTerminalCommand("SEM/SU")));

            Assert.Single(vm.MyList);
        }

        [Fact]
        public void PauseHoldsTheSearchAndContinueFinishesIt()
        {
            ThreeRecords();
            RetrieveMIRViewModel vm = new RetrieveMIRViewModel();

            OnFirstRow ui = new OnFirstRow(() => vm.PauseProcess.Execute(null));
            TestHost.Search("7ABC", vm, ui);
            // Gives a search that ignored the pause time to add more rows before the checks.
            Thread.Sleep(300);

            Assert.Equal("*** Paused ***", vm.LabelRespons);
            Assert.Equal("CONTINUE", vm.Pause_Continue_Label);
            Assert.Single(vm.MyList);

            // The second click runs under the same lock as the row additions, and the one-shot
            // action is already spent.
            ui.Send(x => vm.PauseProcess.Execute(null), null);
            TestHost.WaitUntil(() => vm.RetrieveCommand.CanExecute(null));

            Assert.Equal("PAUSE", vm.Pause_Continue_Label);
            Assert.Equal(new[] { "10043", "10042", "10041" }, vm.MyList.Select(r => r.Seq_number));
            Assert.Equal("3 available for retrieving MIR files found in PCC 7ABC", vm.LabelRespons);
        }

        [Fact]
        public async Task SearchingAgainWhilePausedEndsThePausedSearch()
        {
            ThreeRecords();
            RetrieveMIRViewModel vm = new RetrieveMIRViewModel();
            // The paused search runs on its own scheduler, whose completion tells that its task has ended.
            ConcurrentExclusiveSchedulerPair pausedSearch = new ConcurrentExclusiveSchedulerPair();
            // The await ends only when Search sees RetrieveCommand executable, so a paused search
            // must already allow a new one.
            await Task.Factory.StartNew(() => TestHost.Search("7ABC", vm, new OnFirstRow(() => vm.PauseProcess.Execute(null))), CancellationToken.None, TaskCreationOptions.None, pausedSearch.ConcurrentScheduler);
            Thread.Sleep(300);

            TestHost.Search("8XYZ", vm);
            pausedSearch.Complete();

            // Complete takes no new tasks, and the five-second delay bounds the wait for the
            // paused search's end instead of hanging.
            Assert.Same(pausedSearch.Completion, await Task.WhenAny(pausedSearch.Completion, Task.Delay(5000)));
            // The label holds the second search's answer and pausing is no longer possible.
            Assert.Equal("Please check PCC", vm.LabelRespons);
            Assert.False(vm.PauseProcess.CanExecute(null));
        }
    }
}
