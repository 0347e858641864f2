/*
 * Drives a terminal session to list the MIR records held for an office code (PCC). It also lets
 * the user select rows and resend them, pause the listing, sort it by column and save it as CSV.
 * ExecuteRetrieveCommand signs into the office, screens the replies for errors, learns the host
 * type from OP/W*, then starts a background task that walks the records one reply at a time. The
 * task cuts fields out of each reply at fixed offsets and adds rows through the captured UI
 * SynchronizationContext. The UI thread and that task share respons, recordCounter, GAL, tempPCC,
 * isRunning and ProcessStarted; resetEvent gates the walk for pausing and ctsource ends it when
 * another search begins. Resending relies on tempPCC and GAL left by the last search that passed
 * sign-in, so it must follow a retrieve.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Travelport.MvvmHelper;
using MIR.Files.Retrieve.Common;
using System.Windows.Forms;
using Travelport.Smartpoint.Helpers.UI;


namespace MIR.Files.Retrieve.ViewModels
{
    public class RetrieveMIRViewModel : Travelport.MvvmHelper.ViewModels.ViewModelBase
    {
        private string pcc;
        /// <summary>
        /// RetrieveCommand's CanExecute reads this value, so an empty PCC keeps searching disabled.
        /// </summary>
        public string PCC
        {
            get { return pcc; }
            set
            {
                pcc = value;
                OnPropertyChanged("PCC");
            }
        }
        /// <summary>
        /// Holds the latest raw host reply, which every terminal call overwrites, and the search
        /// code reads it directly.
        /// </summary>
        private string respons;
        public string Respons
        {
            // The reply marks line breaks with <CARRIAGE_RETURN/> tags, and this getter turns them
            // into newlines for display; the field itself stays raw so the parsing code can search
            // for labels.
            get { return (respons.Replace("<CARRIAGE_RETURN/>", "\n")); }
        }

        /// <summary>
        /// Status line for the search; with no setter, every writer assigns the field and raises
        /// LabelRespons itself.
        /// </summary>
        private string labelrespons;
        public string LabelRespons
        {
            get
            {
                return labelrespons;
            }
        }

        /// <summary>
        /// Result line for resending, cleared at the start of each resend and of each new search.
        /// </summary>
        private string label2;
        public string Label2
        {
            get
            {
                return label2;
            }
        }

        private bool isallselected;
        /// <summary>
        /// The setter pushes the value to every row in MyList at that moment; rows added later keep
        /// their own state.
        /// </summary>
        public bool IsAllSelected
        {
            get { return isallselected; }
            set
            {
                isallselected = value;
                foreach (var Sel_MirFile in MyList)
                {
                    Sel_MirFile.IsSelected = value;
                }
                OnPropertyChanged("IsAllSelected");
            }
        }
        /// <summary>
        /// Toggled between PAUSE and CONTINUE by ExecutePauseProcess and reset to PAUSE by each new
        /// search.
        /// </summary>
        private string pause_continue_label = "PAUSE";
        public string Pause_Continue_Label
        {
            get { return pause_continue_label; }
        }
        /// <summary>
        /// Starts at 1 and is incremented once per record, so the record count is always
        /// recordCounter - 1. For example, three records leave it at 4 and the label shows 3.
        /// </summary>
        private int recordCounter = 1;
        /// <summary>
        /// Copy of PCC taken only after sign-in passes the error checks; the count label and
        /// resending use it, so editing PCC after a search does not change them.
        /// </summary>
        private string tempPCC;
        /// <summary>
        /// True when the OP/W* reply contains GALILEO; it picks the parsing branch and the resend
        /// command.
        /// </summary>
        bool GAL;
        /// <summary>
        /// One flag per column: true means the next click sorts ascending, and each click flips it.
        /// The walk sets the first flag back to true because it leaves the list descending by
        /// sequence number.
        /// </summary>
        private bool sortbydesflag1 = true;
        private bool sortbydesflag2 = true;
        private bool sortbydesflag3 = true;
        private bool sortbydesflag4 = true;
        private bool sortbydesflag5 = true;
        private bool sortbydesflag6 = true;
        private bool sortbydesflag7 = true;
        /// <summary>
        /// Signaled means the walk may go on; Pause resets it so the task blocks in Wait, and
        /// Continue sets it again.
        /// </summary>
        private ManualResetEventSlim resetEvent = new ManualResetEventSlim(initialState: true);
        /// <summary>
        /// Replaced by each search; cancelling the old source ends the previous walk at its next
        /// loop test or Wait.
        /// </summary>
        private CancellationTokenSource ctsource = new CancellationTokenSource();
        private RelayCommand retrieveCommand;
        private RelayCommand retrieveSelectedFiles;
        private RelayCommand pauseprocess;
        private RelayCommand savetofile;
        private RelayCommand sortbyseqnumber;
        private RelayCommand sortbydate;
        private RelayCommand sortbyprinter;
        private RelayCommand sortbypnr;
        private RelayCommand sortbypass;
        private RelayCommand sortbytkt;
        private RelayCommand sortbysegment;
        /// <summary>
        /// True while a search is underway and not paused; it blocks a new retrieve and also serves
        /// as the pause state in ExecutePauseProcess.
        /// </summary>
        private bool isRunning = false;
        /// <summary>
        /// True from the start of the background task until it finishes normally; it enables Pause
        /// and disables resending.
        /// </summary>
        private bool ProcessStarted = false;

        public RelayCommand RetrieveCommand
        {
            get
            {
                return retrieveCommand ?? (retrieveCommand = new RelayCommand(ExecuteRetrieveCommand, o => !string.IsNullOrEmpty(PCC) && !isRunning));
            }
        }
        public RelayCommand RetrieveSelectedFiles
        {
            get
            {
                // Resending signs into the office and back out, so it waits until no search walks
                // the records.
                return retrieveSelectedFiles ?? (retrieveSelectedFiles = new RelayCommand(ExecuteRetrieveSelectedFilesCommand, o => (ifselected() && !ProcessStarted)));

            }
        }
        public RelayCommand PauseProcess
        {
            get
            {
                // Pause and Continue share this one command, available only while a walk is in
                // progress.
                return pauseprocess ?? (pauseprocess = new RelayCommand(ExecutePauseProcess, o => ProcessStarted));
            }
        }

        public RelayCommand SaveToFile
        {
            get
            {
                return savetofile ?? (savetofile = new RelayCommand(ExecuteSaveToFile));
            }
        }
        public RelayCommand SortBySeqNumber
        {
            get
            {
                return sortbyseqnumber ?? (sortbyseqnumber = new RelayCommand(ExecuteSortBySeqNumber));
            }
        }
        public RelayCommand SortByDate
        {
            get
            {
                return sortbydate ?? (sortbydate = new RelayCommand(ExecuteSortByDate));
            }
        }
        public RelayCommand SortByPrinter
        {
            get
            {
                return sortbyprinter ?? (sortbyprinter = new RelayCommand(ExecuteSortByPrinter));
            }
        }
        public RelayCommand SortByPNR
        {
            get
            {
                return sortbypnr ?? (sortbypnr = new RelayCommand(ExecuteSortByPNR));
            }
        }
        public RelayCommand SortByPass
        {
            get
            {
                return sortbypass ?? (sortbypass = new RelayCommand(ExecuteSortByPass));
            }
        }
        public RelayCommand SortByTKT
        {
            get
            {
                return sortbytkt ?? (sortbytkt = new RelayCommand(ExecuteSortByTKT));
            }
        }
        public RelayCommand SortBySegment
        {
            get
            {
                return sortbysegment ?? (sortbysegment = new RelayCommand(ExecuteSortBySegment));
            }
        }
        /// <summary>
        /// Every added row and every sort replaces this instance with a new collection and raises
        /// MyList. A view holding the earlier instance sees no further changes until it rebinds.
        /// </summary>
        ObservableCollection<MirFileData> mylist = new ObservableCollection<MirFileData>();
        public ObservableCollection<MirFileData> MyList
        {
            get { return mylist; }
        }
        /// <summary>
        /// Signs into the office, checks the replies, then hands the record walk to a background
        /// task and returns at once.
        /// </summary>
        private void ExecuteRetrieveCommand(object parameter)
        {
            // Cancels any earlier search, then creates a fresh source for this one. A cancelled
            // search ends without its last steps, so its Pause is withdrawn here.
            ctsource.Cancel();
            ProcessStarted = false;
            ctsource = new CancellationTokenSource();
            CancellationToken ctoken = ctsource.Token;

            // Captured on the calling thread because the background task must push list updates
            // back to it through Send.
            SynchronizationContext uiContext = SynchronizationContext.Current;

            recordCounter = 1;

            // Set before sign-in; each early return below clears it again so the command becomes
            // available.
            isRunning = true;

            labelrespons = "*** Searching MIR files. Please wait a few seconds ***";
            OnPropertyChanged("LabelRespons");

            // The list is emptied before IsAllSelected is set below, so that setter loops over no
            // rows.
            mylist.Clear();
            OnPropertyChanged("MyList");

            IsAllSelected = false;
            OnPropertyChanged("IsAllSelected");

            label2 = "";
            OnPropertyChanged("Label2");

            pause_continue_label = "PAUSE";
            OnPropertyChanged("Pause_Continue_Label");

            // SEM/SU is the same command used to sign back out at the end, sent here before
            // SEM/{PCC}/AG signs into the requested office.
            Helper.SendTerminalCommand("SEM/SU", true);
            respons = Helper.SendTerminalCommand(string.Format("SEM/{0}/AG", PCC), true);
            // Replies are matched by substring: a sign error means the user is not signed in, and
            // the four other error texts are taken as a bad PCC. Both cases stop before tempPCC is
            // updated.
            if (respons.Contains("ERR: SIGN"))
            {
                labelrespons = "Please sign in";
                OnPropertyChanged("LabelRespons");
                isRunning = false;

                return;
            }
            else if (respons.Contains("ERR: FORMAT") || respons.Contains("ERR: INVALID") || respons.Contains("ERR: NO ACCOUNT") || respons.Contains("ERR: INCOMPLETE"))
            {
                labelrespons = "Please check PCC";
                OnPropertyChanged("LabelRespons");
                isRunning = false;

                return;
            }

            else
            {
                tempPCC = PCC;
            }

            Helper.SendTerminalCommand("I", true);
            Helper.SendTerminalCommand("QXI", true);

            // An HQC reply containing RESTRICTED -NON SS ends the search after signing back out of
            // the office.
            respons = Helper.SendTerminalCommand("HQC", true);
            if (respons.Contains("RESTRICTED -NON SS"))
            {
                labelrespons = string.Format("{0} is a Service Bureau", PCC.ToUpper());
                OnPropertyChanged("LabelRespons");
                Helper.SendTerminalCommand("SEM/SU", true);
                isRunning = false;

                return;
            }


            // A fresh signaled event keeps a new search from inheriting the blocked state of a
            // search that was paused when it was replaced.
            resetEvent = new ManualResetEventSlim(initialState: true);
            respons = Helper.SendTerminalCommand("OP/W*", true);

            GAL = respons.Contains("GALILEO");

            // Passing ctoken means the task never runs if this search was cancelled before it was
            // scheduled.
            Task.Factory.StartNew(() =>
            {
                string E_SEQ_NO, E_DATE, E_OUTPUT_DEVICE, E_RECLOC, E_PASSENGER_NAME, E_TKT_NO, E_ORG_DEST;
                // Set inside the task, so Pause becomes available only once the walk has begun.
                ProcessStarted = true;

                if (GAL)
                {

                    respons = Helper.SendTerminalCommand("HQB/ACC/DS", true);

                    // HQB/ACC/DS shows the first record. The loop stops when the host replies ITEM
                    // NOT AVAILABLE or anything else that is not a record, or when a new search
                    // cancels this one.
                    while (!(respons.Contains("ITEM NOT AVAILABLE")) && respons.Contains("SEQ NO") && !(ctoken.IsCancellationRequested))
                    {
                        // Waiting here, after the loop test, means a pause takes effect before the
                        // next record is parsed and added. A new search ends the wait by cancelling.
                        resetEvent.Wait(ctoken);
                        recordCounter++;
                        // Each field is read at a fixed distance past its label. For example, with
                        // "SEQ NO" at index 100 the sequence number is the five characters from
                        // index 109. Substring throws if the reply ends before the window does.
                        E_SEQ_NO = respons.Substring((respons.IndexOf("SEQ NO")) + 9, 5);
                        E_DATE = respons.Substring((respons.IndexOf("DATE")) + 7, 7);
                        E_OUTPUT_DEVICE = respons.Substring((respons.IndexOf("OUTPUT GTID")) + 14, 6);
                        E_RECLOC = respons.Substring((respons.IndexOf("RECLOC")) + 9, 6);

                        // The 27-character name window can run into a line-break tag, whose start
                        // is stripped. A window that begins with eleven spaces is taken as no name
                        // and stored as null.
                        E_PASSENGER_NAME = respons.Substring((respons.IndexOf("N/>1-")) + 5, 27).Replace("<CARRIAGE_", "");
                        if (E_PASSENGER_NAME.StartsWith("           "))
                        {
                            E_PASSENGER_NAME = null;
                        }
                        // When no ticket number is present, the window begins with the line-break
                        // tag. After "<CARR" is removed it starts with "IAGE", and the field
                        // becomes null.
                        E_TKT_NO = respons.Substring((respons.IndexOf("TKT NO")) + 9, 18).Replace(@"<CARR", "");
                        if (E_TKT_NO.StartsWith("IAGE"))
                        {
                            E_TKT_NO = null;
                        }
                        // The first segment is read 43 characters past the segment header; replies
                        // without that header leave the field null.
                        if (respons.IndexOf(@"FLT  DATE ORG DST") < 0) { E_ORG_DEST = null; } else
                        {
                            E_ORG_DEST = respons.Substring((respons.IndexOf(@"FLT  DATE ORG DST")) + 43, 21);
                        }
                        // Send blocks this task until the UI thread has added the row. The E_
                        // variables captured by the lambda are therefore read before the next pass
                        // overwrites them. The list is then rebuilt descending by Seq_number.
                        uiContext.Send(x => { mylist.Add(new MirFileData(E_SEQ_NO, E_DATE, E_OUTPUT_DEVICE, E_RECLOC, E_PASSENGER_NAME, E_TKT_NO, E_ORG_DEST)); mylist = new ObservableCollection<MirFileData>(mylist.OrderByDescending(n => n.Seq_number)); OnPropertyChanged("MyList"); }, null);
                        // HQB/MD fetches the next record, and the loop test screens its reply.
                        respons = Helper.SendTerminalCommand("HQB/MD", true);
                    }
                    // A cancelled search stops here: the new search signs out and reports itself.
                    ctoken.ThrowIfCancellationRequested();
                    sortbydesflag1 = true;

                    // The count label uses recordCounter minus one, so five records give 5.
                    labelrespons = string.Format("{0} available for retrieving MIR files found in PCC {1}", recordCounter - 1, tempPCC.ToUpper());
                    OnPropertyChanged("LabelRespons");

                    // Signs back out of the emulated office once the walk ends.
                    Helper.SendTerminalCommand("SEM/SU", true);
                }
                else

                {

                    respons = Helper.SendTerminalCommand("HQB/ACC/DS", true);
                    // This host's replies yield only sequence number, printer, passenger and
                    // segment. E_MIR_SN_ID is never assigned, so date, locator and ticket number
                    // go to MirFileData as null.
                    string E_MIR_SN_ID = null, E_PASSENGER = null, E_MIR_PRINTER = null;
                    while (!(respons.Contains("ITEM NOT AVAILABLE")) && respons.Contains("SEQ NO") && !(ctoken.IsCancellationRequested))
                    {
                        resetEvent.Wait(ctoken);
                        recordCounter++;
                        E_SEQ_NO = respons.Substring((respons.IndexOf("SEQ NO")) + 9, 5);
                        // The printer is the six characters starting 16 past "OUTPUT LNIATA".
                        E_MIR_PRINTER = respons.Substring((respons.IndexOf("OUTPUT LNIATA")) + 16, 6);
                        E_PASSENGER = respons.Substring((respons.IndexOf("N/>1-")) + 5, 27).Replace("<CARRIAGE_", "");
                        if (E_PASSENGER.StartsWith("           "))
                        {
                            E_PASSENGER = null;
                        }
                        if (respons.IndexOf(@"FLT  DATE ORG DST") < 0) { E_ORG_DEST = null; } else
                        {
                            // In this reply format the segment window starts 35 characters past
                            // the header, not 43.
                            E_ORG_DEST = respons.Substring((respons.IndexOf(@"FLT  DATE ORG DST")) + 35, 21);
                        }
                        uiContext.Send(x => { mylist.Add(new MirFileData(E_SEQ_NO, E_MIR_SN_ID, E_MIR_PRINTER, E_MIR_SN_ID, E_PASSENGER, E_MIR_SN_ID, E_ORG_DEST)); mylist = new ObservableCollection<MirFileData>(mylist.OrderByDescending(n => n.Seq_number)); OnPropertyChanged("MyList"); }, null);
                        respons = Helper.SendTerminalCommand("HQB/MD", true);
                    }
                    ctoken.ThrowIfCancellationRequested();
                    sortbydesflag1 = true;

                    labelrespons = string.Format("{0} available for retrieving MIR files found in PCC {1}", recordCounter - 1, tempPCC.ToUpper());
                    OnPropertyChanged("LabelRespons");

                    Helper.SendTerminalCommand("SEM/SU", true);
                }
                // Only reached when the walk finishes without cancellation or an exception.
                isRunning = false;
                ProcessStarted = false;
                // The flags changed on a background thread, so the UI thread is asked to
                // reevaluate every CanExecute, re-enabling Retrieve and resending.
                uiContext.Send(x => CommandManager.InvalidateRequerySuggested(), null);
            }, ctoken);
        }
        /// <summary>
        /// True when at least one row in MyList is selected, false on an empty list.
        /// </summary>
        private bool ifselected()
        {
            int i = 0;
            foreach (MirFileData mySel_MirFile in MyList.Where(p => p.IsSelected))
            {
                i++;
            }
            if (i == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs synchronously on the calling thread. It signs into tempPCC, asks for each selected
        /// sequence number to be sent again with HQNN or HQT depending on GAL, then signs out. A
        /// reply containing TRANSMISSION INITIATED counts as sent, and any other reply counts as
        /// failed.
        /// </summary>
        private void ExecuteRetrieveSelectedFilesCommand(object parameter)
        {
            label2 = "";
            OnPropertyChanged("Label2");

            respons = Helper.SendTerminalCommand(string.Format("SEM/{0}/AG", tempPCC), true);

            int rt = 0;
            int notrt = 0;
            foreach (MirFileData mySel_MirFile in MyList.Where(p => p.IsSelected))
            {
                Helper.SendTerminalCommand(string.Format("HQB/ACC/{0}", mySel_MirFile.Seq_number), true);
                if (GAL)
                {
                    respons = Helper.SendTerminalCommand("HQNN", true);
                }
                else
                {
                    respons = Helper.SendTerminalCommand("HQT", true);
                }

                if (respons.Contains("TRANSMISSION INITIATED"))
                {
                    rt++;

                }
                else
                {
                    notrt++;
                }
            }
            Helper.SendTerminalCommand("SEM/SU", true);

            // With three sent and one failed the label reads "3 MIR files retransmitted, but 1
            // were not". With no rows processed, both counts are zero and the label stays empty.
            if (rt > 0 && notrt > 0)
            {
                label2 = string.Format("{0} MIR files retransmitted, but {1} were not, please check status of MIR-printer", rt, notrt);
                OnPropertyChanged("Label2");
            }
            else if (rt == 0 && notrt > 0)
            {
                label2 = string.Format("MIR files were not retransmitted, please check status of MIR-printer");
                OnPropertyChanged("Label2");
            }
            else if (rt > 0 && notrt == 0)
            {
                label2 = string.Format("{0} MIR files retransmitted", rt);
                OnPropertyChanged("Label2");
            }

        }
        /// <summary>
        /// Uses isRunning as the toggle. Resetting the event stops the walk at its next Wait, so a
        /// record already being parsed is still added before the pause takes hold.
        /// </summary>
        private void ExecutePauseProcess(object parameter)
        {
            if (isRunning)
            {
                resetEvent.Reset();
                isRunning = false;

                pause_continue_label = "CONTINUE";
                OnPropertyChanged("Pause_Continue_Label");

                labelrespons = "*** Paused ***";
                OnPropertyChanged("LabelRespons");
            }
            else
            {
                resetEvent.Set();
                isRunning = true;

                pause_continue_label = "PAUSE";
                OnPropertyChanged("Pause_Continue_Label");

                labelrespons = "*** Searching MIR files. Please wait a few seconds ***";
                OnPropertyChanged("LabelRespons");
            }
        }

        /// <summary>
        /// Both filter entries save as .csv. FilterIndex is one-based and picks the separator: 1
        /// for commas, 2 for semicolons.
        /// </summary>
        private void ExecuteSaveToFile(object parameter)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "CSV file ( , )|*.csv|CSV file ( ; )|*.csv";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string FileName = sfd.FileName;

                if (FileName != null)
                {
                    switch (sfd.FilterIndex)
                    {
                        case 1:
                            using (System.IO.StreamWriter file =
                                new System.IO.StreamWriter(FileName))
                            {
                                // Values are joined as they are, without quoting, and a null field
                                // is written as nothing between separators.
                                file.WriteLine("Number,Date,Printer,PNR,Passenger name,Ticket number,1st Segment in file");

                                foreach (MirFileData item in MyList)
                                {
                                    file.WriteLine(item.Seq_number + "," + item.Date + "," + item.Mir_printer + "," + item.Locator + "," + item.Passenger + "," + item.Ticket_number + "," + item.Segment);
                                }
                            }
                            break;

                        case 2:
                            using (System.IO.StreamWriter file =
                                new System.IO.StreamWriter(FileName))
                            {
                                file.WriteLine("Number;Date;Printer;PNR;Passenger name;Ticket number;1st Segment in file");

                                foreach (MirFileData item in MyList)
                                {
                                    file.WriteLine(item.Seq_number + ";" + item.Date + ";" + item.Mir_printer + ";" + item.Locator + ";" + item.Passenger + ";" + item.Ticket_number + ";" + item.Segment);
                                }
                            }
                            break;
                    }
                    // Shown after either branch has written and closed the file.
                    UIHelper.Instance.ShowMessageBox(string.Format("File {0} saved", FileName));
                }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Sorts by sequence number, alternating direction on each call; the new collection
        /// replaces mylist and MyList is raised so the grid rebinds.
        /// </summary>
        private void ExecuteSortBySeqNumber(object parameter)
        {
            if (sortbydesflag1 == true)
            {

                mylist = new ObservableCollection<MirFileData>(mylist.OrderBy(n => n.Seq_number));
                sortbydesflag1 = false;
                OnPropertyChanged("MyList");
            }
            else
            {
                mylist = new ObservableCollection<MirFileData>(mylist.OrderByDescending(n => n.Seq_number));
                sortbydesflag1 = true;
                OnPropertyChanged("MyList");
            }
        }
        /// <summary>
        /// Same toggle pattern as the sequence sort, keyed on Date with its own flag.
        /// </summary>
        private void ExecuteSortByDate(object parameter)
        {
            if (sortbydesflag2 == true)
            {

                mylist = new ObservableCollection<MirFileData>(mylist.OrderBy(n => n.Date));
                sortbydesflag2 = false;
                OnPropertyChanged("MyList");
            }
            else
            {
                mylist = new ObservableCollection<MirFileData>(mylist.OrderByDescending(n => n.Date));
                sortbydesflag2 = true;
                OnPropertyChanged("MyList");
            }
        }
        /// <summary>
        /// Same toggle pattern, keyed on the printer field.
        /// </summary>
        private void ExecuteSortByPrinter(object parameter)
        {
            if (sortbydesflag3 == true)
            {

                mylist = new ObservableCollection<MirFileData>(mylist.OrderBy(n => n.Mir_printer));
                sortbydesflag3 = false;
                OnPropertyChanged("MyList");
            }
            else
            {
                mylist = new ObservableCollection<MirFileData>(mylist.OrderByDescending(n => n.Mir_printer));
                sortbydesflag3 = true;
                OnPropertyChanged("MyList");
            }
        }
        /// <summary>
        /// Same toggle pattern, keyed on the locator.
        /// </summary>
        private void ExecuteSortByPNR(object parameter)
        {
            if (sortbydesflag4 == true)
            {

                mylist = new ObservableCollection<MirFileData>(mylist.OrderBy(n => n.Locator));
                sortbydesflag4 = false;
                OnPropertyChanged("MyList");
            }
            else
            {
                mylist = new ObservableCollection<MirFileData>(mylist.OrderByDescending(n => n.Locator));
                sortbydesflag4 = true;
                OnPropertyChanged("MyList");
            }
        }
        /// <summary>
        /// Same toggle pattern, keyed on the passenger name.
        /// </summary>
        private void ExecuteSortByPass(object parameter)
        {
            if (sortbydesflag5 == true)
            {

                mylist = new ObservableCollection<MirFileData>(mylist.OrderBy(n => n.Passenger));
                sortbydesflag5 = false;
                OnPropertyChanged("MyList");
            }
            else
            {
                mylist = new ObservableCollection<MirFileData>(mylist.OrderByDescending(n => n.Passenger));
                sortbydesflag5 = true;
                OnPropertyChanged("MyList");
            }
        }
        /// <summary>
        /// Same toggle pattern, keyed on the ticket number.
        /// </summary>
        private void ExecuteSortByTKT(object parameter)
        {
            if (sortbydesflag6 == true)
            {

                mylist = new ObservableCollection<MirFileData>(mylist.OrderBy(n => n.Ticket_number));
                sortbydesflag6 = false;
                OnPropertyChanged("MyList");
            }
            else
            {
                mylist = new ObservableCollection<MirFileData>(mylist.OrderByDescending(n => n.Ticket_number));
                sortbydesflag6 = true;
                OnPropertyChanged("MyList");
            }
        }
        /// <summary>
        /// Same toggle pattern, keyed on the first-segment text.
        /// </summary>
        private void ExecuteSortBySegment(object parameter)
        {
            if (sortbydesflag7 == true)
            {
                mylist = new ObservableCollection<MirFileData>(mylist.OrderBy(n => n.Segment));
                sortbydesflag7 = false;
                OnPropertyChanged("MyList");
            }
            else
            {
                mylist = new ObservableCollection<MirFileData>(mylist.OrderByDescending(n => n.Segment));
                sortbydesflag7 = true;
                OnPropertyChanged("MyList");
            }
        }
    }
}
