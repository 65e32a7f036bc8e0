using System;
using System.Runtime.InteropServices;
using C2Common;

namespace SELRANO.Shared.TextProcessors.ComProxy
{
    /// <summary>
    /// Implements IC2LogFile2 with members that do nothing with the messages and exceptions passed
    /// to them, so callers can be handed a logger that records nothing.
    /// </summary>
    class CLogFile : IC2LogFile2
    {
        public CLogFile()
        {

        }

        #region Члены IC2LogFile2

        public virtual void LogInfoMessage(string strInfo, EnumC2LogFileLevel level)
        {
        }

        public virtual void LogInfoMessage(string strMessage)
        {
        }

        /// <summary>
        /// The result is marshaled as a one-byte value for unmanaged callers, and the method
        /// returns true whatever the message is.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool LogErrorMessage(string strMessage)
        {
            Boolean resend = true;
            return resend;
        }

        public virtual void LogInfoMulitiline(string strInfo, EnumC2LogFileLevel level)
        {

        }

        public virtual void LogException(Exception ex, string strAdditionalInfo)
        {
        }

        public virtual void LogException(Exception ex)
        {
        }

        #endregion
    }
}
