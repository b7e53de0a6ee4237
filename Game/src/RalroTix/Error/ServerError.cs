/*
 * Holds a server error read through XmlSerializer, with code taken from an XML attribute. getCode
 * parses code case-insensitively into ErrorCode and falls back to UNKNOWN on any failure.
 * getVariable yields a value only for DB_FLOOD: the message is read as a date, shown in local time
 * with localized formats, and any other code gives null.
 */
using com.alvoria.anno.gui.view;
using System;
using System.Xml.Serialization;

namespace RalroTix.Error
{
    public class ServerError
    {
        [XmlAttribute]
        public string code;
        public string message;
        public string name;

        public ErrorCode getCode()
        {
            try
            {
                return (ErrorCode) Enum.Parse(typeof(ErrorCode), code, true);
            }
            catch (Exception)
            {
            }

            return ErrorCode.UNKNOWN;
        }

        public object getVariable()
        {
            // An exact, case-sensitive match, unlike getCode: "db_flood" maps to DB_FLOOD there
            // but gives null here.
            if (code == ErrorCode.DB_FLOOD.ToString())
            {
                return convertMessageToLocalTime();
            }
            
            return null;
        }
        
        private string convertMessageToLocalTime()
        {
            DateTime dateTime;
            try
            {
                dateTime = DateTime.Parse(message).ToLocalTime();
            }
            catch (Exception)
            {
                // An unparsable message falls back to one hour from now.
                dateTime = DateTime.Now + new TimeSpan(1, 0, 0);
            }

            LocaManager loca = LocaManager.instance;
            // Date and time are formatted with separate localized patterns and joined by a space.
            string dateFormatString = loca.getText("FOR", "Date");
            string timeFormatString = loca.getText("FOR", "Time");
            return dateTime.ToString(dateFormatString) + " " + dateTime.ToString(timeFormatString);
        }

        public string toString()
        {
            return string.Format("Code <{0}> Name <{1}> Msg <{2}>", code, name, message);
        }

        public override string ToString()
        {
            return toString();
        }
    }
}
