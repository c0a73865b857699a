// Stand-in for the REST Starter Kit's Microsoft.Http client, handed on to System.Net.Http.
using System;
using System.Net.Http;

namespace Microsoft.Http.Headers
{
}

namespace Microsoft.Http
{
    public class HttpClient : System.Net.Http.HttpClient
    {
        public HttpClient(string baseAddress)
        {
            BaseAddress = new Uri(baseAddress);
        }

        public HttpResponseMessage Get(string uri)
        {
            System.Net.Http.HttpResponseMessage response = GetAsync(uri).Result;
            // Only the status code, content and Cache-Control header are copied; other response
            // headers are dropped.
            HttpResponseMessage message = new HttpResponseMessage { StatusCode = response.StatusCode, Content = response.Content };
            message.Headers.CacheControl = response.Headers.CacheControl;
            return message;
        }
    }

    public class HttpResponseMessage : System.Net.Http.HttpResponseMessage
    {
    }

    public static class HttpContentExtensions
    {
        public static string ReadAsString(this HttpContent content)
        {
            return content.ReadAsStringAsync().Result;
        }
    }
}
