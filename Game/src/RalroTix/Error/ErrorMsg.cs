/*
 * Describes an error built from an ErrorCode, a ServerError or explicit text. The code-based
 * constructors look up the title, message and button text among LocaManager's "LAB" texts. Each
 * key is the enum name plus "_Title", "_Message" or "_Button", and an optional variable is passed
 * as the single format argument. getCategory splits codes into ranges of one hundred.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using flash;
using String = System.String;
using Object = System.Object;

namespace RalroTix.Error
{
    public class ErrorMsg
    {
        /// <summary>
        /// Fetched once, when the class is first used, and shared by all lookups.
        /// </summary>
        private static readonly LocaManager loca = LocaManager.getInstance();

        public ErrorCode code;
        public ServerError serverError;
        public string title;
        public string msg;
        public string buttonText;

        public ErrorMsg(ErrorCode code, Object variable = null)
        {
            this.code = code;
            this.title = getTitle(code);
            this.msg = getMessage(code, variable);
            this.buttonText = getButtonText(code);
        }
        
        /// <summary>
        /// Chains to the code constructor with the code and variable from serverError, then keeps
        /// serverError for toString.
        /// </summary>
        public ErrorMsg(ServerError serverError) : this(serverError.getCode(), serverError.getVariable())
        {
            this.serverError = serverError;
        }

        /// <summary>
        /// Does no localization lookup. code stays at its default value and the button text comes
        /// from AlertBaseMediator.ok.
        /// </summary>
        public ErrorMsg(string title, string message)
        {
            this.title = title;
            this.msg = message;
            this.buttonText = AOT.Mediators.AlertBaseMediator.ok;
        }
        
        private static ErrorCategory getCategory(ErrorCode code)
        {
            int number = (int)code;

            // Values below 1 are UNKNOWN, 1–100 COMMON, 101–200 WSS, 201–300 SOCIAL and anything
            // higher SERVER. For example, 150 maps to WSS.
            if (number < 1) { return ErrorCategory.UNKNOWN; }
            if (number < 101) { return ErrorCategory.COMMON; }
            if (number < 201) { return ErrorCategory.WSS; }
            if (number < 301) { return ErrorCategory.SOCIAL; }
            return ErrorCategory.SERVER;

        }

        private static string getTitle(ErrorCode code)
        {
            // code + "_Title" uses the enum member's name, so GGPS_COULD_NOT_CONNECT looks up
            // "GGPS_COULD_NOT_CONNECT_Title".
            return loca.getText("LAB", code + "_Title");
        }

        private static string getMessage(ErrorCode code, Object variable)
        {
            if (variable == null)
            {
                return loca.getText("LAB", code + "_Message");
            }

            // The variable goes into a one-element flash.Array at index 0 as the only format
            // argument.
            flash.Array args = new flash.Array();
            args[0] = variable;
            return loca.getText("LAB", code + "_Message", args);
        }

        private static string getButtonText(ErrorCode code)
        {
            return loca.getText("LAB", code + "_Button");
        }

        public string toString()
        {
            // Produces "<title> CODE <msg> button <server>", where the last part is empty when
            // serverError is null.
            return "<" + title + "> " + code + " <" + msg + "> " + buttonText + " <" + (serverError != null ? serverError.toString() : "") + ">";
        }
        
        /// <summary>
        /// ToString delegates to toString, so string formatting and logging show the same text.
        /// </summary>
        public override String ToString()
        {
            return toString();
        }

    }
}
