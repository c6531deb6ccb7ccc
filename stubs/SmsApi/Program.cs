// Stand-in for the SMS service's REST API, serving on 127.0.0.1. Accounts come from a data file
// (stubs/accounts.txt); each request is checked against its Basic Authorization header.
//   GET  /v3/account   the account's balance and currency prefix
//   POST /v3/sms/send  takes {"messages":[{source, from, body, to}]} and charges each message
// Usage: mono SmsApi.exe <port> <accounts file>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public static class SmsApi
{
    const decimal PricePerPart = 0.08m;
    const string Gsm = "@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞ\u001bÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà";

    class Account { public decimal balance; public string currency_prefix; }

    public static void Main(string[] args)
    {
        Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        foreach (string line in File.ReadAllLines(args[1]).Where(l => l.Trim() != "" && !l.StartsWith("#")))
        {
            string[] f = line.Split('|');
            accounts[f[0] + ":" + f[1]] = new Account { balance = decimal.Parse(f[2], CultureInfo.InvariantCulture), currency_prefix = f[3] };
        }

        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/v3/");
        listener.Start();
        Console.WriteLine("SMS API stand-in on http://127.0.0.1:" + args[0] + "/v3/");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            object reply;
            try { context.Response.StatusCode = Answer(context.Request, accounts, out reply); }
            catch (Exception ex) { context.Response.StatusCode = 400; reply = new { response_code = "BAD_REQUEST", response_msg = ex.Message }; }
            byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    static int Answer(HttpListenerRequest request, Dictionary<string, Account> accounts, out object reply)
    {
        string authorization = request.Headers["Authorization"] ?? "";
        Account account = null;
        if (authorization.StartsWith("Basic "))
            accounts.TryGetValue(Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))), out account);
        if (account == null)
        {
            reply = new { response_code = "UNAUTHORIZED", response_msg = "Your API user name or key is not valid." };
            return 401;
        }

        string path = request.HttpMethod + " " + request.Url.AbsolutePath;
        if (path == "GET /v3/account")
        {
            reply = new { response_code = "SUCCESS", response_msg = "Here is your account.", data = new { balance = account.balance.ToString("0.00", CultureInfo.InvariantCulture), account.currency_prefix } };
            return 200;
        }
        if (path != "POST /v3/sms/send")
        {
            reply = new { response_code = "NOT_FOUND", response_msg = "No such resource: " + path };
            return 404;
        }

        JArray messages = JObject.Parse(new StreamReader(request.InputStream).ReadToEnd())["messages"] as JArray;
        if (messages == null || messages.Count == 0)
        {
            reply = new { response_code = "BAD_REQUEST", response_msg = "There are no messages to send." };
            return 400;
        }

        List<object> results = new List<object>();
        foreach (JToken message in messages)
        {
            string to = (string)message["to"] ?? "", text = (string)message["body"] ?? "";
            bool gsm = text.All(c => Gsm.IndexOf(c) >= 0);
            int parts = text.Length <= (gsm ? 160 : 70) ? 1 : (text.Length + (gsm ? 152 : 66)) / (gsm ? 153 : 67);
            string status = "SUCCESS";
            if (!Regex.IsMatch(to, @"^\+?[0-9]+$")) status = "INVALID_RECIPIENT";
            else if (account.balance < parts * PricePerPart) status = "INSUFFICIENT_CREDIT";
            else
            {
                // Balances charged here live only in memory and are read afresh from the accounts
                // file on each start, so they reset, unlike a real account.
                account.balance -= parts * PricePerPart;
                Console.WriteLine("sent from " + message["from"] + " to " + to + ", " + parts + " part(s): " + text);
            }
            results.Add(new { to, status });
        }
        reply = new { response_code = "SUCCESS", response_msg = "Messages queued for delivery.", data = new { total_count = results.Count, messages = results } };
        return 200;
    }
}
