/*
 * Defines numeric result codes and carries them inside exceptions. newInvalidOperationException
 * serializes a code and a description to JSON and uses that text as an InvalidOperationException
 * message, and extractCode parses the message back to recover the code. ResultMsg pairs a message
 * string with a level.
 */
using System;
using PacketLib;

namespace MaGuPacketLib.WebRes
{
    public static class ResInfo
    {
        /// <summary>
        /// Success is zero and the error codes count down from 255, with a separate group at 62 to
        /// 65. E_UnKnown is also what extractCode returns when it cannot read a code.
        /// </summary>
        public const int Success = 0;
        public const int E_UnKnown = 255;
        public const int E_RequestType = 254;
        public const int E_HeaderString = 253;
        public const int E_DataString = 252;
        public const int E_Session = 251;
        public const int E_Sequece = 250;
        public const int E_PcLogin = 249;
        public const int E_DB = 248;
        public const int E_MemCacheDb = 247;
        public const int E_RedisDb = 246;
        public const int E_InvalidCrc = 245;
        public const int E_InvalidWhiteUser = 244;
        public const int E_RegisterSession = 243;
        public const int E_WrongContext = 242;
        public const int E_InternalServer = 241;
        public const int E_InvalidToken = 240;
        public const int E_MissingHmac = 239;

        public const int E_NotMatchUid = 62;
        public const int E_SpellCard = 63;
        public const int E_HasNoCashCard = 64;
        public const int E_WrongCard = 65;

        public static Exception newInvalidOperationException(int errorcode, string format, params object[]values)
        {
            ErrorDescription err = new ErrorDescription();
            err.errorcode = errorcode;
            // With no values, format is kept verbatim, so text with braces is not passed through
            // string.Format and cannot raise its FormatException.
            err.description = (values.Length > 0) ?  string.Format(format, values) : format;

            LitJson.JsonWriter writer = new LitJson.JsonWriter();
            LitJson.JsonMapper.ToJson(err, writer);

            return new InvalidOperationException(writer.ToString());
        }

        public static Exception newInvalidOperationException(int errorcode)
        {
            ErrorDescription err = new ErrorDescription();
            err.errorcode = errorcode;
            err.description = string.Empty;

            // Description is empty here, and the JSON comes from JsonMethod instead of the LitJson
            // writer above; extractCode reads it back with JsonMethod too.
            return new InvalidOperationException(JsonMethod.ToString(err));
        }

        /// <summary>
        /// Returns E_UnKnown for a null exception or when the message parses to null; otherwise it
        /// returns the stored errorcode.
        /// </summary>
        public static int extractCode(Exception e)
        {
            if (e == null)
            {
                return E_UnKnown;
            }
            ErrorDescription desc = JsonMethod.ToObject<ErrorDescription>(e.Message);
            if (desc == null)
            {
                return E_UnKnown;
            }

            return desc.errorcode;
        }

        /// <summary>
        /// Private to ResInfo, so these JSON messages are built and read only through the methods
        /// above.
        /// </summary>
        class ErrorDescription
        {
            public int errorcode;
            public string description;
        }
        
    }

    public class ResultMsg
    {
        public string msg = string.Empty;
        public int errlevel;
        public ResultMsg(string _msg, int _level) { msg = _msg; errlevel = _level;}
    }
}
