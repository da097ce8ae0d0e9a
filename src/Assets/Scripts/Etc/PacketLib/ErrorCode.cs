/*
 * Byte result codes: zero is success, 255 is general failure and 254 is login failure.
 */
namespace PacketLib
{
	public static class ErrorCode
	{
		public const byte Fail_Login = 254;
		public const byte Fail 		 = 255;
		public const byte Success 	 = 0;
	}
} // namespace PacketLib
