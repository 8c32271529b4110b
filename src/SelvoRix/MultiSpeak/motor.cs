namespace SelvoRix.MultiSpeak {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.multispeak.org/Version_3.0")]
    public class motor : mspMotorGenerator {
        
        private string modelField;
        
        private int statusField;
        
        private bool statusFieldSpecified;
        
        private float hpField;
        
        private bool hpFieldSpecified;
        
        private float pfField;
        
        private bool pfFieldSpecified;
        
        private float effField;
        
        private bool effFieldSpecified;
        
        private float lgVoltsField;
        
        private bool lgVoltsFieldSpecified;
        
        private float dropoutField;
        
        private bool dropoutFieldSpecified;
        
        private long nemaTypField;
        
        private bool nemaTypFieldSpecified;
        
        private float limitField;
        
        private bool limitFieldSpecified;
        
        private long limitedByField;
        
        private bool limitedByFieldSpecified;
        
        private long sftStTypField;
        
        private bool sftStTypFieldSpecified;
        
        private float sftStRField;
        
        private bool sftStRFieldSpecified;
        
        private float sftStXField;
        
        private bool sftStXFieldSpecified;
        
        private float sftStTapField;
        
        private bool sftStTapFieldSpecified;
        
        private float sftStWdgField;
        
        private bool sftStWdgFieldSpecified;
        
        private float lrPfField;
        
        private bool lrPfFieldSpecified;
        
        private float lrMultField;
        
        private bool lrMultFieldSpecified;
        
        private GPS gPSField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }

        /// <remarks/>
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }

        /// <remarks/>
        public float hp {
            get {
                return this.hpField;
            }
            set {
                this.hpField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hpSpecified {
            get {
                return this.hpFieldSpecified;
            }
            set {
                this.hpFieldSpecified = value;
            }
        }

        /// <remarks/>
        public float pf {
            get {
                return this.pfField;
            }
            set {
                this.pfField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pfSpecified {
            get {
                return this.pfFieldSpecified;
            }
            set {
                this.pfFieldSpecified = value;
            }
        }

        /// <remarks/>
        public float eff {
            get {
                return this.effField;
            }
            set {
                this.effField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool effSpecified {
            get {
                return this.effFieldSpecified;
            }
            set {
                this.effFieldSpecified = value;
            }
        }

        /// <remarks/>
        public float lgVolts {
            get {
                return this.lgVoltsField;
            }
            set {
                this.lgVoltsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lgVoltsSpecified {
            get {
                return this.lgVoltsFieldSpecified;
            }
            set {
                this.lgVoltsFieldSpecified = value;
            }
        }

        /// <remarks/>
        public float dropout {
            get {
                return this.dropoutField;
            }
            set {
                this.dropoutField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dropoutSpecified {
            get {
                return this.dropoutFieldSpecified;
            }
            set {
                this.dropoutFieldSpecified = value;
            }
        }

        /// <remarks/>
        public long nemaTyp {
            get {
                return this.nemaTypField;
            }
            set {
                this.nemaTypField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nemaTypSpecified {
            get {
                return this.nemaTypFieldSpecified;
            }
            set {
                this.nemaTypFieldSpecified = value;
            }
        }

        /// <remarks/>
        public float limit {
            get {
                return this.limitField;
            }
            set {
                this.limitField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool limitSpecified {
            get {
                return this.limitFieldSpecified;
            }
            set {
                this.limitFieldSpecified = value;
            }
        }

        /// <remarks/>
        public long limitedBy {
            get {
                return this.limitedByField;
            }
            set {
                this.limitedByField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool limitedBySpecified {
            get {
                return this.limitedByFieldSpecified;
            }
            set {
                this.limitedByFieldSpecified = value;
            }
        }

        /// <remarks/>
        public long sftStTyp {
            get {
                return this.sftStTypField;
            }
            set {
                this.sftStTypField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sftStTypSpecified {
            get {
                return this.sftStTypFieldSpecified;
            }
            set {
                this.sftStTypFieldSpecified = value;
            }
        }

        /// <remarks/>
        public float sftStR {
            get {
                return this.sftStRField;
            }
            set {
                this.sftStRField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sftStRSpecified {
            get {
                return this.sftStRFieldSpecified;
            }
            set {
                this.sftStRFieldSpecified = value;
            }
        }

        /// <remarks/>
        public float sftStX {
            get {
                return this.sftStXField;
            }
            set {
                this.sftStXField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sftStXSpecified {
            get {
                return this.sftStXFieldSpecified;
            }
            set {
                this.sftStXFieldSpecified = value;
            }
        }

        /// <remarks/>
        public float sftStTap {
            get {
                return this.sftStTapField;
            }
            set {
                this.sftStTapField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sftStTapSpecified {
            get {
                return this.sftStTapFieldSpecified;
            }
            set {
                this.sftStTapFieldSpecified = value;
            }
        }

        /// <remarks/>
        public float sftStWdg {
            get {
                return this.sftStWdgField;
            }
            set {
                this.sftStWdgField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sftStWdgSpecified {
            get {
                return this.sftStWdgFieldSpecified;
            }
            set {
                this.sftStWdgFieldSpecified = value;
            }
        }

        /// <remarks/>
        public float lrPf {
            get {
                return this.lrPfField;
            }
            set {
                this.lrPfField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lrPfSpecified {
            get {
                return this.lrPfFieldSpecified;
            }
            set {
                this.lrPfFieldSpecified = value;
            }
        }

        /// <remarks/>
        public float lrMult {
            get {
                return this.lrMultField;
            }
            set {
                this.lrMultField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lrMultSpecified {
            get {
                return this.lrMultFieldSpecified;
            }
            set {
                this.lrMultFieldSpecified = value;
            }
        }

        /// <remarks/>
        public GPS GPS {
            get {
                return this.gPSField;
            }
            set {
                this.gPSField = value;
            }
        }
    }
}
