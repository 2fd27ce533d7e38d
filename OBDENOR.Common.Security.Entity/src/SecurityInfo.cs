/*
 * Describes a license as a record that XmlSerializer can read and write: the check type, the
 * server, local machine and USB identities it binds to, and the limit, version and application
 * level codes. Every constructor chains down to the eight-argument one, which swaps null strings
 * for empty strings and null arrays for empty arrays. Each setter keeps the same rule, so no
 * property here returns null. The constructor and the array setters keep the caller's array rather
 * than a copy, so later changes to that array show through.
 */
namespace OBDENOR.Common.Security.Entity {
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class SecurityInfo {
        string comment;//备注
        SecurityCheckType checkType;//校验类型
        ServerMachineInfo[] servers;
        LocalMachineInfo[] locals;
        USBInfo[] usbInfos;
        string limitCode;//授权次数
        string majorCode;//版本号
        string appLevelCode;//应用级别

        /// <summary>
        /// XmlSerializer needs this parameterless form. It defaults to a Server check with no
        /// identities and empty codes.
        /// </summary>
        public SecurityInfo()
            : this(SecurityCheckType.Server, null, null, string.Empty, string.Empty) {
        }

        /// <summary>
        /// Leaves the version and application level codes empty.
        /// </summary>
        public SecurityInfo(SecurityCheckType checkType, ServerMachineInfo[] servers, LocalMachineInfo[] locals, string limitCode, string comment)
            : this(checkType, servers, locals, limitCode, string.Empty, string.Empty, comment) {
        }

        /// <summary>
        /// Passes no USB list, which becomes an empty array.
        /// </summary>
        public SecurityInfo(SecurityCheckType checkType, ServerMachineInfo[] servers, LocalMachineInfo[] locals, string limitCode, string majorCode, string appLevelCode, string comment)
            : this(checkType, servers, locals, null, limitCode, majorCode, appLevelCode, comment) {
        }

        /// <summary>
        /// Each argument is checked on its own, so any mix of nulls gives empty values rather than
        /// null fields.
        /// </summary>
        public SecurityInfo(SecurityCheckType checkType, ServerMachineInfo[] servers, LocalMachineInfo[] locals, USBInfo[] usbInfos, string limitCode, string majorCode, string appLevelCode, string comment) {
            if (comment == null)
                this.comment = String.Empty;
            else
                this.comment = comment;
            this.checkType = checkType;
            if (servers == null)
                this.servers = new ServerMachineInfo[0];
            else
                this.servers = servers;
            if (locals == null)
                this.locals = new LocalMachineInfo[0];
            else
                this.locals = locals;
            if (usbInfos == null)
                this.usbInfos = new USBInfo[0];
            else
                this.usbInfos = usbInfos;
            if (limitCode == null)
                this.limitCode = String.Empty;
            else
                this.limitCode = limitCode;
            if (majorCode == null)
                this.majorCode = string.Empty;
            else
                this.majorCode = majorCode;
            if (appLevelCode == null)
                this.appLevelCode = string.Empty;
            else
                this.appLevelCode = appLevelCode;
        }

        /// <summary>
        /// Kept out of the XML, so a deserialized instance always has an empty comment.
        /// </summary>
        [XmlIgnore]
        public String Comment {
            get { return comment; }
            set {
                if (value == null)
                    comment = String.Empty;
                else
                    comment = value;
            }
        }

        /// <summary>
        /// Needs no null handling because the enum is a value type.
        /// </summary>
        public SecurityCheckType CheckType {
            get { return checkType; }
            set { checkType = value; }
        }

        /// <summary>
        /// Kept as a string code under the Limit element, and nothing here parses it.
        /// </summary>
        [XmlElement("Limit")]
        public string LimitCode {
            get { return limitCode; }
            set {
                if (value == null)
                    limitCode = String.Empty;
                else
                    limitCode = value;
            }
        }

        [XmlElement("Major")]
        public string MajorCode {
            get { return majorCode; }
            set {
                if (value == null)
                    majorCode = string.Empty;
                else
                    majorCode = value;
            }
        }

        [XmlElement("AppLevel")]
        public string AppLevelCode {
            get { return appLevelCode; }
            set {
                if (value == null)
                    appLevelCode = string.Empty;
                else
                    appLevelCode = value;
            }
        }

        /// <summary>
        /// Serialized as a Servers element holding one Server child per entry.
        /// </summary>
        [XmlArray, XmlArrayItem("Server")]
        public ServerMachineInfo[] Servers {
            get { return servers; }
            set {
                if (value == null)
                    servers = new ServerMachineInfo[0];
                else
                    servers = value;
            }
        }

        [XmlArray, XmlArrayItem("Local")]
        public LocalMachineInfo[] Locals {
            get { return locals; }
            set {
                if (value == null)
                    locals = new LocalMachineInfo[0];
                else
                    locals = value;
            }
        }

        /// <summary>
        /// USB entries go under USB children, and only the eight-argument constructor or this
        /// setter can fill them.
        /// </summary>
        [XmlArray, XmlArrayItem("USB")]
        public USBInfo[] USBs {
            get { return usbInfos; }
            set {
                if (value == null)
                    usbInfos = new USBInfo[0];
                else
                    usbInfos = value;
            }
        }

    }
}
