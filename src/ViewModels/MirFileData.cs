/*
 * Holds one MIR file entry as seven strings set through the constructor, plus an IsSelected flag
 * for marking the entry in a list.
 */
using Travelport.MvvmHelper.ViewModels;

namespace MIR.Files.Retrieve.ViewModels
{
    public class MirFileData : ViewModelBase
    {
        /// <summary>
        /// These auto properties raise no change notification, so later assignments to them do not
        /// refresh bound views; only IsSelected notifies.
        /// </summary>
        public  string Seq_number { get; set; }
        public  string Date { get; set; }
        public  string Mir_printer { get; set; }
        public  string Locator { get; set; }
        public  string Passenger { get; set; }
        public  string Ticket_number { get; set; }
        public  string Segment { get; set; }

        private bool isselected;
        public bool IsSelected
        {
            get
            {
                return isselected;
            }
            set
            {
                isselected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Each argument is assigned to the property of the same position; nulls are accepted
        /// unchanged.
        /// </summary>
        public MirFileData(string seq_number, string date, string mir_printer, string locator, string passenger, string ticket_number, string segment)
        {
            Seq_number = seq_number;
            Date = date;
            Mir_printer = mir_printer;
            Locator = locator;
            Passenger = passenger;
            Ticket_number = ticket_number;
            Segment = segment;
        }
    }
}
