// Stand-in for the maker's outside library C2Common, which no registry serves.
// It holds only the types that the two parts use.
using System;
using System.Runtime.InteropServices;

namespace C2Common
{
	/// <summary>
	/// Takes one argument and answers a result.
	/// </summary>
	public delegate TResult Function<TArg, TResult>(TArg arg);

	/// <summary>
	/// Level of an info message.
	/// </summary>
	public enum EnumC2LogFileLevel
	{
	}

	/// <summary>
	/// Log sink handed to the maker's components.
	/// </summary>
	public interface IC2LogFile2
	{
		void LogInfoMessage(string strInfo, EnumC2LogFileLevel level);
		void LogInfoMessage(string strMessage);
		[return: MarshalAs(UnmanagedType.U1)]
		bool LogErrorMessage(string strMessage);
		void LogInfoMulitiline(string strInfo, EnumC2LogFileLevel level);
		void LogException(Exception ex, string strAdditionalInfo);
		void LogException(Exception ex);
	}
}
