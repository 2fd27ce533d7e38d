/*
 * Holds three job texts, a job name, a fab name and a job mark, as XML elements. The constructor
 * and every setter turn null into an empty string, so the getters never return null and
 * ValueEquals can call Equals on them directly. Clone passes the three texts to a new instance.
 */
using System;

namespace OBDENOR.MM3D.Model.Entity
{
    [Serializable]
    public class MdJobInfo : ICloneable
    {
        private string jobName;
        private string fabName;
        private string jobMark;
        

        public MdJobInfo()
            : this(String.Empty, String.Empty, String.Empty)
        { }

        public MdJobInfo(string jobName, string fabName, string jobMark)
        {
            // The cast to object makes this a plain reference check for null.
            if ((System.Object)jobName == null)
                this.jobName = string.Empty;
            else
                this.jobName = jobName;

            if ((System.Object)fabName == null)
                this.fabName = string.Empty;
            else
                this.fabName = fabName;

            if ((System.Object)jobMark == null)
                this.jobMark = string.Empty;
            else
                this.jobMark = jobMark;
        }


        [System.Xml.Serialization.XmlElement]
        public string JobName
        {
            get { return jobName; }
            // For example, setting JobName to null stores an empty string, so a later comparison
            // with an instance holding an empty name returns true.
            set { if ((System.Object)value == null) jobName = string.Empty; else jobName = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public string FabName
        {
            get { return fabName; }
            set { if ((System.Object)value == null) fabName = string.Empty; else fabName = value; }
        }

        [System.Xml.Serialization.XmlElement]
        public string JobMark
        {
            get { return jobMark; }
            set { if ((System.Object)value == null) jobMark = string.Empty; else jobMark = value; }
        }


        public bool ValueEquals(MdJobInfo data)
        {
            if(!(data != null))
                return false;

            // Comparison is ordinal and case-sensitive, so job names that differ only in case are
            // unequal.
            if(!this.JobName.Equals(data.JobName))
                return false;

            if(!this.FabName.Equals(data.FabName))
                return false;

            if(!this.JobMark.Equals(data.JobMark))
                return false;

            return true;
        }

        public object Clone()
        {
            return new MdJobInfo(this.JobName, this.FabName, this.JobMark);
        }
    }
}
