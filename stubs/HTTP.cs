// Stand-in for the HTTP library the program calls (WebRequest / WebResponse): real HTTP over
// System.Net, so the http_proxy setting takes every request to the proxy it names.
namespace HTTP
{
	public class WebRequest
	{
		private System.Net.WebRequest request;

		public WebRequest(string url)
		{
			request = System.Net.WebRequest.Create(url);
		}

		/// <summary>
		/// Throws on a failed request (no server, or an HTTP error status).
		/// </summary>
		public System.Net.WebResponse GetResponse()
		{
			return request.GetResponse();
		}
	}

	public class WebResponse
	{
		public System.Net.WebResponse Value;

		public System.IO.Stream GetStream()
		{
			return Value.GetResponseStream();
		}

		/// <summary>
		/// Does nothing when no response stands behind it.
		/// </summary>
		public void Close()
		{
			if (Value != null)
				Value.Close();
		}
	}
}
