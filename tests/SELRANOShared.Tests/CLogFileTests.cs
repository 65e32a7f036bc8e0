/*
 * Checks that CLogFile, used through IC2LogFile2, takes every message and exception overload
 * without throwing and answers true from LogErrorMessage.
 */
using System;
using C2Common;
using SELRANO.Shared.TextProcessors.ComProxy;
using Xunit;

namespace SELRANO.Shared.Tests
{
	public class CLogFileTests
	{
		[Fact]
		public void LogFileTakesEveryMessageAndAnswersTrueOnError()
		{
			IC2LogFile2 log = new CLogFile();
			// The level enum declares no members, so its default value is passed.
			log.LogInfoMessage("info", default(EnumC2LogFileLevel));
			log.LogInfoMessage("info");
			log.LogInfoMulitiline("line 1\nline 2", default(EnumC2LogFileLevel));
			log.LogException(new InvalidOperationException("x"), "more");
			log.LogException(new InvalidOperationException("x"));
			Assert.True(log.LogErrorMessage("error"));
		}
	}
}
