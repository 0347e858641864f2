/*
 * Tests the list that a finished search fills, using three Galileo records for office 7ABC:
 * resending ticked records, sorting by a column and saving to CSV. TestHost.Search returns only
 * once RetrieveCommand can run again, so each test starts after the walk has ended, unless it acts
 * earlier through an OnFirstRow context.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using MIR.Files.Retrieve.ViewModels;
using Xunit;

namespace MIR.Files.Retrieve.Tests
{
    public class ListTests
    {
        private static RetrieveMIRViewModel SearchThreeRecords(RetrieveMIRViewModel vm = null, SynchronizationContext uiContext = null)
        {
            TestHost.Data(
                "SYSTEM;GALILEO",
                "OFFICE;7ABC",
                "DOWN;PRN002",
                "MIR;7ABC;10041;02DEC26;PRN001;K7Q2ZD;SMITH/JOHN MR;1254567890123;BA 117 12DEC LHR JFK",
                "MIR;7ABC;10042;05DEC26;PRN002;M9S4YB;;1257654321098;AF 006 20DEC CDG JFK",
                "MIR;7ABC;10043;03DEC26;PRN001;L8R3XA;ADAMS/ANNA MS;;");
            return TestHost.Search("7ABC", vm, uiContext);
        }

        [Fact]
        public void ResendOfTickedRecordsTellsWhichWereNotSent()
        {
            RetrieveMIRViewModel vm = SearchThreeRecords();
            Assert.False(vm.RetrieveSelectedFiles.CanExecute(null));

            vm.IsAllSelected = true;
            Assert.True(vm.MyList.All(r => r.IsSelected));
            Assert.True(vm.RetrieveSelectedFiles.CanExecute(null));
            vm.RetrieveSelectedFiles.Execute(null);

            // 10041 and 10043 on PRN001 get TRANSMISSION INITIATED and 10042 on PRN002 does not,
            // giving 2 sent and 1 not.
            Assert.Equal("2 MIR files retransmitted, but 1 were not, please check status of MIR-printer", vm.Label2);
        }

        [Fact]
        public void ResendWaitsUntilTheSearchHasWalkedAllRecords()
        {
            RetrieveMIRViewModel vm = new RetrieveMIRViewModel();
            // The action runs inside the first Send, while the search is still walking, and
            // resends only if the command allows it.
            SearchThreeRecords(vm, new OnFirstRow(() =>
            {
                vm.MyList[0].IsSelected = true;
                if (vm.RetrieveSelectedFiles.CanExecute(null))
                {
                    vm.RetrieveSelectedFiles.Execute(null);
                }
            }));

            // Three rows and an enabled command afterwards show the attempt made during the walk
            // did not cut the search short.
            Assert.Equal(3, vm.MyList.Count);
            Assert.True(vm.RetrieveSelectedFiles.CanExecute(null));
        }

        [Fact]
        public void EachClickOnAColumnTurnsItsOrder()
        {
            RetrieveMIRViewModel vm = SearchThreeRecords();

            // Each execution reverses the order: ascending 10041, 10042, 10043, then descending.
            vm.SortBySeqNumber.Execute(null);
            Assert.Equal(new[] { "10041", "10042", "10043" }, vm.MyList.Select(r => r.Seq_number));
            vm.SortBySeqNumber.Execute(null);
            Assert.Equal(new[] { "10043", "10042", "10041" }, vm.MyList.Select(r => r.Seq_number));

            // Dates 02DEC26, 03DEC26 and 05DEC26 put 10041, 10043, 10042 in ascending order, and
            // the next click reverses it.
            vm.SortByDate.Execute(null);
            Assert.Equal(new[] { "10041", "10043", "10042" }, vm.MyList.Select(r => r.Seq_number));
            vm.SortByDate.Execute(null);
            Assert.Equal(new[] { "10042", "10043", "10041" }, vm.MyList.Select(r => r.Seq_number));
        }

        [Fact]
        public void SaveWritesTheListWithTheChosenSeparator()
        {
            RetrieveMIRViewModel vm = SearchThreeRecords();
            string path = Path.Combine(Path.GetTempPath(), "mir-files-retrieve.csv");
            // Deleting first lets the script's wait for the file see only the newly saved one.
            File.Delete(path);

            // Answers the save dialog and then the message box, as a user would.
            Process user = Process.Start("bash", "-c \"xdotool search --sync --name '^Save As$'; sleep 1; xdotool type --delay 20 '" + path + "'; xdotool key Return; "
                + "until [ -e '" + path + "' ]; do sleep 0.1; done; xdotool search --sync --onlyvisible --name '^OK$'; sleep 0.5; xdotool key Return\"");
            // The script is started beforehand because the dialogs come up while this call runs;
            // it needs bash, xdotool and an X display.
            vm.SaveToFile.Execute(null);
            user.WaitForExit();

            // Rows come in list order, newest first; passengers keep their 17-character screen
            // width (ADAMS/ANNA MS, 13 characters, gains 4 spaces), segments their 21, and missing
            // fields are empty.
            Assert.Equal(new[]
            {
                "Number,Date,Printer,PNR,Passenger name,Ticket number,1st Segment in file",
                "10043,03DEC26,PRN001,L8R3XA,ADAMS/ANNA MS    ,,",
                "10042,05DEC26,PRN002,M9S4YB,,1257654321098,AF 006 20DEC CDG JFK ",
                "10041,02DEC26,PRN001,K7Q2ZD,SMITH/JOHN MR    ,1254567890123,BA 117 12DEC LHR JFK "
            }, File.ReadAllLines(path));
        }
    }
}
