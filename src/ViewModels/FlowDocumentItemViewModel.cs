/*
 * Holds one row of flight availability for FlowDocumentItemView: line number, carrier, origin,
 * destination, start and end times, flight number and available classes, all kept as plain
 * strings. Each setter stores the value and then raises a change notification through
 * ViewModelBase, so bound controls refresh.
 */
using Travelport.MvvmHelper.ViewModels;
using Travelport.Smartpoint.Common;
using MIR.Files.Retrieve.Views;

namespace MIR.Files.Retrieve.ViewModels
{
    /// <summary>
    /// Names FlowDocumentItemView as the view type for this view model.
    /// </summary>
    [View(ViewType = typeof(FlowDocumentItemView))]
    public class FlowDocumentItemViewModel : ViewModelBase
    {
        private string lineNumber;
        public string LineNumber
        {
            get
            {
                return lineNumber;
            }
            set
            {
                // There is no equality check, so assigning the same value again still raises a
                // notification.
                lineNumber = value;
                // The string passed must match the property name exactly; after a rename, a
                // mismatch would leave bindings to LineNumber stale without raising any error.
                OnPropertyChanged("LineNumber");
            }
        }

        private string carrierCode;
        public string CarrierCode
        {
            get
            {
                return carrierCode;
            }
            set
            {
                carrierCode = value;
                OnPropertyChanged("CarrierCode");
            }
        }

        private string origin;
        public string Origin
        {
            get
            {
                return origin;
            }
            set
            {
                origin = value;
                OnPropertyChanged("Origin");
            }
        }

        private string destination;
        public string Destination
        {
            get
            {
                return destination;
            }
            set
            {
                destination = value;
                OnPropertyChanged("Destination");
            }
        }

        private string startTime;
        public string StartTime
        {
            get
            {
                return startTime;
            }
            set
            {
                startTime = value;
                OnPropertyChanged("StartTime");
            }
        }

        private string endTime;
        public string EndTime
        {
            get
            {
                return endTime;
            }
            set
            {
                endTime = value;
                OnPropertyChanged("EndTime");
            }
        }

        private string flightNumber;
        public string FlightNumber
        {
            get
            {
                return flightNumber;
            }
            set
            {
                flightNumber = value;
                OnPropertyChanged("FlightNumber");
            }
        }

        private string availableClassOfService;
        public string AvailableClassOfService
        {
            get
            {
                return availableClassOfService;
            }
            set
            {
                // Values are stored exactly as given, with no parsing or validation, so null or
                // empty strings go straight to the view.
                availableClassOfService = value;
                OnPropertyChanged("AvailableClassOfService");
            }
        }
    }
}
