/*
 * Two AMF request modes: NORMAL as 0 and LONGPOLL as 1.
 */
namespace mx.amf
{
	public enum RequestMode
	{
		NORMAL,
		LONGPOLL
	}
}
