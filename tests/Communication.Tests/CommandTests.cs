/*
 * Checks the command text format and one network helper. A command is its name followed by
 * '|'-separated KEY=VALUE pairs, and parsing it back gives the same name and pairs. The parsing
 * rules for empty segments, extra '=' signs, missing values and empty input are also covered.
 */
using System.Collections.Generic;
using BRILELIN.Communication;
using BRILELIN.Communication.Utils;
using Xunit;

namespace Communication.Tests {
	public class CommandTests {
		[Fact]
		public void CommandTextRoundTrips() {
			var args = new Dictionary<string, string>() { { "EQPID", "EQ1" }, { "CALLBACK", "g1" } };

			string text = Command.GetCommandMessage(Command.BRILELIN_STOP_REQ, args);
			string command;
			Dictionary<string, string> parsed;
			Command.GetCommandData(text, out command, out parsed);

			Assert.Equal("BRILELIN_STOP_REQ|EQPID=EQ1|CALLBACK=g1", text);
			Assert.Equal(Command.BRILELIN_STOP_REQ, command);
			Assert.Equal(args, parsed);
			// With null arguments the text is just the command name, with no trailing '|'.
			Assert.Equal("LINKTEST_REQ", Command.GetCommandMessage(Command.LINKTEST_REQ, null));
		}

		[Theory]
		[InlineData("CMD||K=V", "CMD", "K=V")]           // empty segments dropped
		[InlineData("CMD|K=a=b", "CMD", "K=a=b")]        // split at the first '=' only
		[InlineData("CMD|FLAG", "CMD", "FLAG=")]         // no '=': empty value
		[InlineData("", "", "")]
		[InlineData("||", "", "")]
		public void CommandParsingRules(string text, string expectedCommand, string expectedArg) {
			string command;
			Dictionary<string, string> args;
			Command.GetCommandData(text, out command, out args);

			Assert.Equal(expectedCommand, command);
			// The parsed pairs are joined with ';' so that each case compares as one string. Empty
			// input gives an empty command and no pairs, which also joins to an empty string.
			Assert.Equal(expectedArg, string.Join(";", System.Linq.Enumerable.Select(args, kv => kv.Key + "=" + kv.Value)));
		}

		[Fact]
		public void PingsLoopback() {
			// Needs the test machine to answer an ICMP ping on the loopback address.
			Assert.True(PingUtil.PingSucess("127.0.0.1"));
		}
	}
}
