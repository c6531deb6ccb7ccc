using System.Collections.Generic;

namespace RenviRen_SMS_Outlook_Addin
{
    /// <summary>
    /// The body of a send request to the SMS API: one entry per recipient.
    /// </summary>
    public class Messages
    {
        public List<MessageToSend> messages;
    }

    public class MessageToSend
    {
        public string source;
        public string from;
        public string body;
        public string to;
    }

    /// <summary>
    /// The SMS API's answer to a send request, with the result of each message.
    /// </summary>
    public class SMSSendResponse
    {
        public string response_code;
        public string response_msg;
        public SMSSendResponseData data;
    }

    public class SMSSendResponseData
    {
        public int total_count;
        public List<SMSSendResponseMessage> messages;
    }

    public class SMSSendResponseMessage
    {
        public string to;
        public string status;
    }
}
