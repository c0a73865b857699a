/*
 * Reads a search term from the console, sends a GET for Wallpapers/{term} relative to the client's
 * base address, and prints the cache max-age, status code and body text. This runs twice with one
 * shared client.
 */
using System;
using Microsoft.Http;
using Microsoft.Http.Headers;

namespace ClientApp
{
    class Program
    {
        static void Main(string[] args)
        {
            HttpClient client = new HttpClient("http://localhost:1000/");

            Send(client);
            Send(client);

            Console.WriteLine("Kapatmak için bir tuşa basınız");
            Console.ReadLine();
        }

        static void Send(HttpClient client)
        {
            Console.WriteLine("\nAradığınız kelimeyi girin\n");
            string term = Console.ReadLine();
            string url = string.Format("Wallpapers/{0}", term);
            // The response is disposed when this block ends, so any header or body reads must stay
            // inside it.
            using (HttpResponseMessage response = client.Get(url))
            {
                Console.WriteLine("{0}\n{1}\n", response.Headers.CacheControl.MaxAge, response.StatusCode);
                Console.WriteLine(response.Content.ReadAsString());
            }
        }

    }
}
