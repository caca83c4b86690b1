using System;

namespace IO.Data {
    /// <summary>
    /// A serializable class that will keep track of the application settings
    /// </summary>
    [Serializable]
    public class ApplicationSettings {
        /// <summary>
        /// These defaults are what Get returns whenever bin.in does not exist. The VAT and markup
        /// values are percentages.
        /// </summary>
        double vat = 17.5;
        double standardhourspay = 25.00;
        double travelhourspay = 15.00;
        double percentmarkup = 30.00;
        string companyname = "Example Trading Ltd";
        string[] companyaddress = { "1 Sample Street", "Sampletown", "Sampleshire", "AB1 2CD" };
        string vatno = "000 0 00 0";
        /// <summary>
        /// A stored image only loads again if it is a Bitmap, because the binder maps no other
        /// image type.
        /// </summary>
        System.Drawing.Image image = null;
        string telephone = "+44 01000 000000";
        /// <summary>
        /// Constructor
        /// </summary>
        public ApplicationSettings() {
        }
        /// <summary>
        /// This method reads the file bin.in and converts its binary format to an objec of type
        /// ApplicationSettings before returning it to the caller
        /// </summary>
        /// <returns>ApplicationSettings an object of type ApplicationSettings
        /// that could contain values to serailize from bin.in or a new ApplicationSettings object
        /// </returns>
        public static ApplicationSettings Get() {
            // Starting from defaults means a missing file yields the built-in values. The path
            // below strips "<entry assembly name>.exe" from the full location and keeps the
            // trailing separator, so "bin.in" can be appended directly. For example,
            // C:\App\Tool.exe gives C:\App\.
            ApplicationSettings config = new ApplicationSettings();
            // get the path to the executable
            string path = System.Reflection.Assembly.GetEntryAssembly().Location.Replace(System.Reflection.Assembly.GetEntryAssembly().GetName().Name + ".exe", "");
            // if exists, deserialize to ApplicationSettings object
            if (System.IO.File.Exists(path + "bin.in")) {
                // set the filestream
                System.IO.FileStream fs = new System.IO.FileStream(path + "bin.in", System.IO.FileMode.Open, System.IO.FileAccess.Read);
                // create the serializer
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // only allow the types that make up the settings
                bf.Binder = new SettingsBinder();
                // A failed Deserialize, or a file whose root object is not ApplicationSettings,
                // throws to the caller after the stream is closed.
                try {
                    // deserialize the filestream and cast to an ApplicationSettings type
                    config = (ApplicationSettings) bf.Deserialize(fs);
                } finally {
                    // close the filestream
                    fs.Close();
                }
            }
            // otherwise return a plain object
            return config;
        }
        /// <summary>
        /// This method takes an ApplicationSettings object as an argument and save its properties
        /// in binary format to the bin.in file
        /// </summary>
        /// <param name="Settings">an ApplicationSettings object with new properties</param>
        public void Save(ApplicationSettings Settings) {
            // get the path to the executable
            string path = System.Reflection.Assembly.GetEntryAssembly().Location.Replace(System.Reflection.Assembly.GetEntryAssembly().GetName().Name + ".exe", "");
            // set the filestream
            System.IO.FileStream fs = new System.IO.FileStream(path + "bin.in", System.IO.FileMode.Create, System.IO.FileAccess.Write);
            // create the serializer
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // This writes the Settings argument, not this instance. FileMode.Create has already
            // emptied any existing bin.in, so an exception here leaves the file incomplete.
            try {
                // serialize the ApplicationSettings object to the filestream
                bf.Serialize(fs, Settings);
            } finally {
                // close the filestream
                fs.Close();
            }
        }
        /// <summary>
        /// Restricts deserialization to the types stored in the settings file
        /// </summary>
        private sealed class SettingsBinder : System.Runtime.Serialization.SerializationBinder {
            /// <summary>
            /// Only the full type name is compared and the assembly name is ignored. Any type not
            /// listed throws, which aborts the whole load rather than skipping that object.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName) {
                if (typeName == typeof(ApplicationSettings).FullName) {
                    return typeof(ApplicationSettings);
                }
                if (typeName == typeof(System.Drawing.Bitmap).FullName) {
                    return typeof(System.Drawing.Bitmap);
                }
                // CompanyAddress is stored as a string array.
                if (typeName == typeof(string[]).FullName) {
                    return typeof(string[]);
                }
                // The serialized form of a Bitmap carries its data as a byte array.
                if (typeName == typeof(byte[]).FullName) {
                    return typeof(byte[]);
                }
                throw new System.Runtime.Serialization.SerializationException("Unexpected type in settings file: " + typeName);
            }
        }
        // PUBLIC PROPERTIES
        public string Telephone {
            get {
                return this.telephone;
            }
            set {
                this.telephone = value;
            }
        }
        public string VatNo {
            get {
                return this.vatno;
            }
            set {
                this.vatno = value;
            }
        }
        /// <summary>
        /// A percentage, for example 30 for a 30% markup.
        /// </summary>
        public double MarkUP {
            get {
                return this.percentmarkup;
            }
            set {
                this.percentmarkup = value;
            }
        }
        /// <summary>
        /// Stored and returned by reference, so callers share the same image object.
        /// </summary>
        public System.Drawing.Image Image {
            get {
                return this.image;
            }
            set {
                this.image = value;
            }

        }
        public double VAT{
            get{
                return this.vat;
            }
            set{
                this.vat = value;
            }
        }
        public double TravelHoursPay {
            get {
                return this.travelhourspay;
            }
            set {
                this.travelhourspay = value;
            }
        }
        public double StandardPayPerHour {
            get {
                return this.standardhourspay;
            }
            set {
                this.standardhourspay = value;
            }
        }
        public string Company {
            get {
                return this.companyname;
            }
            set {
                this.companyname = value;
            }
        }
        /// <summary>
        /// Returned by reference, so changing an element changes these settings without going
        /// through the setter.
        /// </summary>
        public string[] CompanyAddress {
            get {
                return this.companyaddress;
            }
            set {
                this.companyaddress = value;
            }
        }
    }
}
