/*
 * Checks the CommonUtil helpers: HttpUtil against a one-shot local HttpListener that echoes what
 * it received, CryptoUtil by a round trip, and LocalStorage by a set and a get. Echo wraps each
 * HTTP call so that the request's method, AccessToken-P header and body come back as the response
 * text for comparison.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using CommonUtil;
using Xunit;

namespace CMYKCube.Tests
{
	public class UtilTests
	{
		// Answers one request with the given status and a body that echoes its method, AccessToken-P and body.
		static string Echo(int status, Func<string, string> call)
		{
			string url = $"http://127.0.0.1:{Stubs.FreePort()}/";

			var listener = new HttpListener();
			listener.Prefixes.Add(url);
			listener.Start();
			// Only one request is answered; for example, a GET with header default and no body
			// yields "GET default ", the trailing space standing for the empty body.
			Task answer = Task.Run(() =>
			{
				HttpListenerContext context = listener.GetContext();
				string body = new StreamReader(context.Request.InputStream).ReadToEnd();
				byte[] data = Encoding.UTF8.GetBytes($"{context.Request.HttpMethod} {context.Request.Headers["AccessToken-P"]} {body}");
				context.Response.StatusCode = status;
				context.Response.OutputStream.Write(data, 0, data.Length);
				context.Response.Close();
			});
			try
			{
				return call(url);
			}
			finally
			{
				// Runs even when call throws, as for a 401, so the listener is closed only after
				// the answer is sent or five seconds pass.
				answer.Wait(5000);
				listener.Close();
			}
		}

		[Fact]
		public void HttpUtil_sends_json_with_the_default_headers_and_a_call_header_replaces_one()
		{
			// DefaultHeader is static and shared by later calls, so each test sets the value it
			// expects.
			HttpUtil.DefaultHeader["AccessToken-P"] = "default";
			var call = new Dictionary<string, string> { { "AccessToken-P", "call" } };

			Assert.Equal("GET default ", Echo(200, url => HttpUtil.Get(url)));
			Assert.Equal("POST call {\"id\":\"p\"}", Echo(200, url => HttpUtil.Post(url, call, new { id = "p" })));
			Assert.Equal("PUT default [1]", Echo(200, url => HttpUtil.Put(url, new[] { 1 })));
			Assert.Equal("DELETE call ", Echo(200, url => HttpUtil.Delete(url, call, null)));
		}

		[Fact]
		public void HttpUtil_takes_every_2xx_as_success_and_raises_HttpException_with_code_and_body_else()
		{
			HttpUtil.DefaultHeader["AccessToken-P"] = "t";

			Assert.Equal("POST t {}", Echo(201, url => HttpUtil.Post(url, new { })));
			// A 401 surfaces as HttpException whose Code is the status and whose Message is the
			// response body.
			HttpException refused = Assert.Throws<HttpException>(() => Echo(401, url => HttpUtil.Get(url)));
			Assert.Equal(HttpStatusCode.Unauthorized, refused.Code);
			Assert.Equal("GET t ", refused.Message);
		}

		[Fact]
		public void CryptoUtil_decrypts_what_it_encrypted()
		{
			byte[] data = Encoding.UTF8.GetBytes("파트너 토큰 0123456789");
			byte[] encrypted = CryptoUtil.EncryptAes256(data);

			Assert.NotEqual(data, encrypted);
			Assert.Equal(data, CryptoUtil.DecryptAes256(encrypted));
		}

		[Fact]
		public void LocalStorage_keeps_values_for_the_process_and_null_for_an_unknown_key()
		{
			LocalStorage.Set("customer", "partner1+c001");

			Assert.Equal("partner1+c001", LocalStorage.Get("customer"));
			Assert.Null(LocalStorage.Get("no such key"));
		}
	}
}
