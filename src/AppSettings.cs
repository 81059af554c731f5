/*
 * Holds the program's settings: login credentials, phone format and filter strings, URL filters, a
 * flag for saving only entries with a phone, and three Min/Max interval pairs. The constructor
 * gives every property a default.
 */
namespace Obsalin
{
    public class AppSettings
    {
        public string PhoneFormat { get; set; }
        public string FilterPhoneInitial { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool IsSaveOnlyHasPhone { get; set; }
        /// <summary>
        /// All three Min/Max pairs default to 1 and 5. The class does not tie a Min value to its
        /// Max value.
        /// </summary>
        public int IntervalListMin { get; set; }
        public int IntervalListMax { get; set; }
        public int IntervalNextPageMin { get; set; }
        public int IntervalNextPageMax { get; set; }
        public int IntervalDetailMin { get; set; }
        public int IntervalDetailMax { get; set; }
        public string FilterUrls { get; set; }

        public AppSettings()
        {
            this.Username = "";
            this.Password = "";
            // These string defaults come from Module1.SERT, each called with a literal and a
            // number.
            this.PhoneFormat = Module1.SERT("", 2073081753);
            this.FilterPhoneInitial = Module1.SERT("ܨ", 78055199);
            this.IsSaveOnlyHasPhone = false;
            this.IntervalListMin = 1;
            this.IntervalListMax = 5;
            this.IntervalNextPageMin = 1;
            this.IntervalNextPageMax = 5;
            this.IntervalDetailMin = 1;
            this.IntervalDetailMax = 5;
            this.FilterUrls = Module1.SERT("", 2013634787);
        }
    }
}
