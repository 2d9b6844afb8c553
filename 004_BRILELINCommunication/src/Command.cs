/*
 * Turns a command name plus key/value arguments into one pipe-delimited text line and back again,
 * and holds the string constants both sides use for command names and argument keys.
 * GetCommandMessage writes the command first, then each pair as "|KEY=VALUE". GetCommandData
 * splits such a line to get back the command and a dictionary of arguments. Command names in
 * Command and key names in CommandParam are plain strings, so sender and receiver only match when
 * both use the same constant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace BRILELIN.Communication
{
    public class Command
    {
        /// <summary>
        /// Separates the command from the first argument and each argument from the next. Parsing
        /// splits on every occurrence, so a key or value containing this character is read back as
        /// extra tokens.
        /// </summary>
        private const char MSG_DELIM = '|';
        /// <summary>
        /// Separates a key from its value. Parsing splits only on the first occurrence, so a value
        /// may itself contain this character.
        /// </summary>
        private const char ARG_DELIM = '=';

        /// <summary>
        /// Request names end in _REQ, and most operations have matching _SUCCESS and _FAIL replies.
        /// Each string equals its constant's name, and that string travels as the first token of a
        /// message.
        /// </summary>
        public const string BRILELIN_CURR_STATE_REQ = "BRILELIN_CURR_STATE_REQ";

        //**** 서버 Response
        public const string BRILELIN_CURR_STATE = "BRILELIN_CURR_STATE";

        public const string BRILELIN_START_REQ = "BRILELIN_START_REQ";
        public const string BRILELIN_START_SUCCESS = "BRILELIN_START_SUCCESS";
        public const string BRILELIN_START_FAIL = "BRILELIN_START_FAIL";

        public const string BRILELIN_STOP_REQ = "BRILELIN_STOP_REQ";
        public const string BRILELIN_STOP_SUCCESS = "BRILELIN_STOP_SUCCESS";
        public const string BRILELIN_STOP_FAIL = "BRILELIN_STOP_FAIL";

        public const string BRILELIN_RESTART_REQ = "BRILELIN_RESTART_REQ";
        public const string BRILELIN_RESTART_SUCCESS = "BRILELIN_RESTART_SUCCESS";
        public const string BRILELIN_RESTART_FAIL = "BRILELIN_RESTART_FAIL";

        public const string BRILELIN_DEPLOY_REQ = "BRILELIN_DEPLOY_REQ";
        public const string BRILELIN_DEPLOY_SUCCESS = "BRILELIN_DEPLOY_SUCCESS";
        public const string BRILELIN_DEPLOY_FAIL = "BRILELIN_DEPLOY_FAIL";

        public const string BRILELIN_DEPLOYNRESTART_REQ = "BRILELIN_DEPLOYNRESTART_REQ";
        public const string BRILELIN_DEPLOYNRESTART_SUCCESS = "BRILELIN_DEPLOYNRESTART_SUCCESS";
        public const string BRILELIN_DEPLOYNRESTART_FAIL = "BRILELIN_DEPLOYNRESTART_FAIL";

        public const string LINKTEST_REQ = "LINKTEST_REQ";
        public const string LINKTEST_RPY = "LINKTEST_RPY";
        public const string RAW_MESSAGE_SEND = "RAW_MESSAGE_SEND";

        public const string SVR_STATE = "SVR_STATE";
        public const string SVR_STATE_REQ = "SVR_STATE_REQ";

        public const string SVR_STOP = "SVR_STOP";

        public const string EISAPP_PROCESS_INFO_REQ = "EISAPP_PROCESS_INFO_REQ";
        public const string EISAPP_PROCESS_INFO = "EISAPP_PROCESS_INFO";

        public const string BRILELIN_RELOAD_DLL_REQ = "BRILELIN_RELOAD_DLL_REQ";
        public const string BRILELIN_RELOAD_SUCCESS = "BRILELIN_RELOAD_SUCCESS";
        public const string BRILELIN_RELOAD_FAIL = "BRILELIN_RELOAD_FAIL";

        public const string NOTIFY_DB_CHANGED = "NOTIFY_DB_CHANGED";
        public const string WHO_ARE_YOU = "WHO_ARE_YOU";
        public const string I_INTRODUCE = "I_INTRODUCE";
        public const string BRILELIN_DBINFO = "BRILELIN_DBINFO";
        public const string BRILELIN_FAILOVERINFO = "BRILELIN_FAILOVERINFO";

        /// <summary>
        /// Builds "COMMAND|KEY=VALUE|KEY=VALUE", e.g. BRILELIN_STOP_REQ with EQPID=A1 gives
        /// "BRILELIN_STOP_REQ|EQPID=A1"; a null or empty args gives the bare command.
        /// </summary>
        public static string GetCommandMessage(string command, Dictionary<string, string> args)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(command);

            if (args != null)
            {
                foreach (KeyValuePair<string, string> kv in args)
                {
                    sb.Append(MSG_DELIM);
                    sb.Append(kv.Key);
                    sb.Append(ARG_DELIM);
                    sb.Append(kv.Value);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Parses the format that GetCommandMessage writes. For "BRILELIN_STOP_REQ|EQPID=A1|FLAG",
        /// command becomes "BRILELIN_STOP_REQ" and args holds EQPID→"A1" and FLAG→"". An empty
        /// message yields command "" and an empty, newly created dictionary.
        /// </summary>
        public static void GetCommandData(string msg, out string command, out Dictionary<string, string> args)
        {
            // RemoveEmptyEntries drops empty tokens, so "CMD||K=V" parses the same as "CMD|K=V". A
            // message made only of '|' characters counts as empty.
            string[] tokens = msg.Split(new char[] { MSG_DELIM }, StringSplitOptions.RemoveEmptyEntries);

            args = new Dictionary<string, string>();
            if (tokens.Length > 0)
            {
                command = tokens[0];

                for (int i = 1; i < tokens.Length; i++)
                {
                    // The count of 2 keeps everything after the first '=' as the value, so "K=a=b"
                    // gives key "K" and value "a=b", and "=V" gives key "" and value "V".
                    string[] ss = tokens[i].Split(new char[] { ARG_DELIM }, 2);
                    // Dictionary.Add throws ArgumentException when a key repeats, so a message
                    // carrying the same key twice fails to parse.
                    if (ss.Length > 1)
                        args.Add(ss[0], ss[1]);
                    else
                        args.Add(tokens[i], "");
                }
            }
            else
                command = "";
        }
    }

    /// <summary>
    /// Holds the key names used in the args dictionary, with nested classes grouping the keys for
    /// particular commands. NOTIFY.EQPID has the same string as EQPID, so either constant reads the
    /// same entry.
    /// </summary>
    public class CommandParam
    {
        public const string EQPID = "EQPID";
        public const string UNITID = "UNITID";


        public const string ERR_MSG = "ERR_MSG";

        public const string DB_DATASOURCE = "DB_DATASOURCE";
        public const string DB_DATABASE = "DB_DATABASE";
        public const string DB_USERID = "DB_USERID";
        public const string DB_PASSWORD = "DB_PASSWORD";



        public const string BRILELIN_STATE = "BRILELIN_STATE";
        public const string UNIT_STATE = "UNIT_STATE";
        public const string CONTROL_MODE = "CONTROL_MODE";
        public const string EQ_STATE = "EQ_STATE";
        public const string LOCAL_DB_MODE = "LOCAL_DB_MODE";

        public const string ALARM_ID = "ALARM_ID";
        public const string ALARM_TEXT = "ALARM_TEXT";

        public const string PID = "PID";

        public const string FILENAME = "FILENAME";
        public const string FILEFULLPATH = "FILEFULLPATH";

        public const string RAW_MESSAGE = "RAW_MESSAGE";

        public const string CALLBACK = "CALLBACK";

        public class FAILOVER
        {
            public const string AGENT_NAME = "AGENT_NAME";
            public const string ORIGIN_TARGET = "ORIGIN_TARGET";
            public const string TARGET = "TARGET";
        }

        public class DEPLOY
        {
            public const string DEPLOY_SVR_IP = "DEPLOY_SVR_IP";
            public const string DEPLOY_SVR_PATH = "DEPLOY_SVR_PATH";
            public const string DEPLOY_SVR_USERID = "DEPLOY_SVR_USERID";
            public const string DEPLOY_SVR_PASSWORD = "DEPLOY_SVR_PASSWORD";
            public const string DEPLOY_SVR_USEPASV = "DEPLOY_SVR_USEPASV";
            public const string DEPLOY_SVR_CUSLIB_FILES = "DEPLOY_SVR_CUSLIB_FILES";
            
        }

        public class SVR_STATE
        { 
            public const string CPU = "CPU";
            public const string MEMORY = "MEMORY";
            public const string DISK = "DISK";
        }

        public class NOTIFY
        {
            public const string GUID = "GUID";
            public const string USERID = "USERID";
            public const string MESSAGE = "MESSAGE";
            public const string IP = "IP";
            public const string EQPID = "EQPID";
        }

        public class I_INTRODUCE
        {
            public const string NAME = "NAME";
        }
    }
}
