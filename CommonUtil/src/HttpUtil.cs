/*
 * Sends synchronous HTTP calls with JSON bodies and returns each response body as a string. The
 * public Get, Post, Put and Delete wrappers all pass their method name to request. request adds
 * the shared DefaultHeader entries first, then any per-call headers, and serializes a non-null
 * value to JSON as the body. A response that carries a status but fails surfaces as HttpException,
 * which holds the status code and the body text.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace CommonUtil
{
[Serializable]
public class HttpException : Exception 
{
    public HttpStatusCode Code;
    public string Message;
    /// <summary>
    /// The base message joins the status name and the body, so code NotFound with body "missing"
    /// gives "NotFound missing", while the Message field holds only the body.
    /// </summary>
    public HttpException(HttpStatusCode code, string message) : base(code.ToString() + " " + message)
    {
        Code = code;
        Message = message;
    }
}

public class HttpUtil
{
    /// <summary>
    /// Entries here apply to every later request from any caller until they are removed.
    /// </summary>
    public static Dictionary<String, String> DefaultHeader = new Dictionary<String, String>();
    static String request(String method, String uri, Dictionary<String, String> headers, object value)
    {
        var req = (HttpWebRequest)WebRequest.Create(uri);
        req.Method = method;

        // Default headers are static and shared by every call. A per-call header with the same
        // name replaces the default for this request.
        foreach (var h in DefaultHeader.Keys)
            req.Headers.Add(h, DefaultHeader[h]);
        if (headers != null)
            foreach (var h in headers.Keys)
                req.Headers[h] = headers[h];
        if (value != null)
        {
            // The content type is set before GetRequestStream is called, because HttpWebRequest
            // headers can no longer change once the request body stream is open.
            req.ContentType = "application/json";
            using (var stream = new StreamWriter(req.GetRequestStream()))
            {
                var q = JsonConvert.SerializeObject(value);
                stream.Write(q);
                stream.Flush();
                stream.Close();
            }
        }
        var str = "";
        try
        {
            var res = (HttpWebResponse)req.GetResponse();
            using (var dataStream = new StreamReader(res.GetResponseStream()))
                str = dataStream.ReadToEnd();
            // Every 2xx counts as success; any other status raises HttpException with the body read.
            if ((int)res.StatusCode < 200 || (int)res.StatusCode > 299)
            {
                throw new HttpException(res.StatusCode, str); 
            }
        }
        catch (WebException ex)
        {
            var res = (HttpWebResponse)ex.Response;
            // A missing response object means the call failed before any HTTP status arrived, as
            // with a connection error, so the original WebException is rethrown unchanged.
            if (res == null)
                throw;
            using (var dataStream = new StreamReader(res.GetResponseStream()))
            {
                str = dataStream.ReadToEnd();
                throw new HttpException(res.StatusCode, str);
            }
        }
        return str;
    }

    public static string Get(String uri)
    {
        // A null value skips both the request body and the Content-Type header.
        return request("GET", uri, null, null);
    }
    public static String Get(String uri, Dictionary<String, String> headers)
    {
        return request("GET", uri, headers, null);
    }
    public static String Post(String uri, object value)
    {
        return request("POST", uri, null, value);
    }
    public static String Post(String uri, Dictionary<String, String> headers, object value)
    {
        return request("POST", uri, headers, value);
    }
    public static String Put(String uri, object value)
    {
        return request("PUT", uri, null, value);
    }
    public static String Put(String uri, Dictionary<String, String> headers, object value)
    {
        return request("PUT", uri, headers, value);
    }
    public static String Delete(String uri, object value)
    {
        return request("DELETE", uri, null, value);
    }
    public static String Delete(String uri, Dictionary<String, String> headers, object value)
    {
        return request("DELETE", uri, headers, value);
    }
}
}
