// Stand-in for the LiveXAML runtime (the LiveXAML package, which is not served here): turns the
// bytes fed to it into messages. Each feed is one UTF-8 JSON list of Message.
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

namespace __livexaml
{
    class MessageChannel
    {
        public event EventHandler<ReceivedMessagesEventArgs> MessageReceived;

        public void Feed(byte[] buffer, int count)
        {
            var messages = JsonConvert.DeserializeObject<List<Message>>(Encoding.UTF8.GetString(buffer, 0, count));
            if (messages == null)
            {
                return;
            }

            this.MessageReceived?.Invoke(this, new ReceivedMessagesEventArgs { Messages = messages });
        }
    }
}
