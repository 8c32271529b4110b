using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace SelvoRix.MultiSpeak
{
    [Serializable]
    [XmlType(Namespace = @"http://www.multispeak.org/Version_3.0")]
    [GeneratedCode("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public class scadaPoint : mspPointObject
    {
        private string descriptionField;

        private scadaPointType scadaPointTypeField;

        private bool scadaPointTypeFieldSpecified;

        private string gISFeatureIDField;

        private string gISFeatureTypeField;

        public string description
        {
            get { return this.descriptionField; }
            set { this.descriptionField = value; }
        }
        public scadaPointType scadaPointType
        {
            get { return this.scadaPointTypeField; }
            set { this.scadaPointTypeField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scadaPointTypeSpecified
        {
            get { return this.scadaPointTypeFieldSpecified; }
            set { this.scadaPointTypeFieldSpecified = value; }
        }
        public string GISFeatureID
        {
            get { return this.gISFeatureIDField; }
            set { this.gISFeatureIDField = value; }
        }
        public string GISFeatureType
        {
            get { return this.gISFeatureTypeField; }
            set { this.gISFeatureTypeField = value; }
        }

        private GPS gPSField;

        public GPS GPS
        {
            get
            {
                return this.gPSField;
            }
            set
            {
                this.gPSField = value;
            }
        }

    }

    [GeneratedCode("wsdl", "2.0.50727.3038"), Serializable, DesignerCategory("code"), DebuggerStepThrough, XmlType(Namespace = "http://www.multispeak.org/Version_3.0")]
    public class securityLight : mspPointObject
    {
        private string lightTypeField;

        private long wattageField;

        private bool wattageFieldSpecified;

        private float brightnessField;

        private bool brightnessFieldSpecified;

        private string sequenceField;

        private string statusField;

        private string actionTakenField;

        private string transformerBankIDField;

        private string descriptionField;

        public string lightType
        {
            get
            {
                return this.lightTypeField;
            }
            set
            {
                this.lightTypeField = value;
            }
        }

        public long wattage
        {
            get
            {
                return this.wattageField;
            }
            set
            {
                this.wattageField = value;
            }
        }

        [XmlIgnore]
        public bool wattageSpecified
        {
            get
            {
                return this.wattageFieldSpecified;
            }
            set
            {
                this.wattageFieldSpecified = value;
            }
        }

        public float brightness
        {
            get
            {
                return this.brightnessField;
            }
            set
            {
                this.brightnessField = value;
            }
        }

        [XmlIgnore]
        public bool brightnessSpecified
        {
            get
            {
                return this.brightnessFieldSpecified;
            }
            set
            {
                this.brightnessFieldSpecified = value;
            }
        }

        public string sequence
        {
            get
            {
                return this.sequenceField;
            }
            set
            {
                this.sequenceField = value;
            }
        }

        public string status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        public string actionTaken
        {
            get
            {
                return this.actionTakenField;
            }
            set
            {
                this.actionTakenField = value;
            }
        }

        public string transformerBankID
        {
            get
            {
                return this.transformerBankIDField;
            }
            set
            {
                this.transformerBankIDField = value;
            }
        }

        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        private GPS gPSField;

        public GPS GPS
        {
            get
            {
                return this.gPSField;
            }
            set
            {
                this.gPSField = value;
            }
        }
    }
}
