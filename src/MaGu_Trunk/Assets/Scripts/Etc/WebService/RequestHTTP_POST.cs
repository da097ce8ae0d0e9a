/*
 * Callback that receives the request type, status code, response text and latency.
 */
namespace WebIO
{
	public delegate void OnWebResult(RequestType reqType, int statusCode, string text, float latency);
}
