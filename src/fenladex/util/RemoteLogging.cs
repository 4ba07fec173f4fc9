/*
 * Sends error reports with device details as HTTP POST requests through WWW, up to maxNumOfLogs of
 * them; Start resets the count to zero.
 */
using UnityEngine;
using System.Collections.Generic;

namespace fenladex.util
{
    public class RemoteLogging : MonoBehaviour
    {
        private int numLogsSent;
        /// <summary>
        /// Once numLogsSent reaches this, LogRemotely sends nothing more and returns null.
        /// </summary>
        public int maxNumOfLogs = 5;

        void Start()
        {
            numLogsSent = 0;
        }

        public WWW LogRemotely(string message)
        {
            if (numLogsSent >= maxNumOfLogs) return null;

            string REMOTE_LINK = "http://logging.example/http/log.php?type=error&productID=extreme_wheelchairing";
            
            Dictionary<string, string> LoggingParameters = new Dictionary<string, string>();
            LoggingParameters["deviceModel"] = SystemInfo.deviceModel;
            LoggingParameters["graphicsMemorySize"] = "" + SystemInfo.graphicsMemorySize;
            LoggingParameters["message"] = message;
            // The body is plain key=value lines, one per parameter, with values inserted as they
            // are.
            string logDataStr = "";

            foreach (KeyValuePair<string, string> kvp in LoggingParameters)
            {
                logDataStr += kvp.Key + "=" + kvp.Value + "\n";
            }

            // Supplying post data makes WWW send a POST; the request runs asynchronously, and the
            // caller gets the WWW to wait on.
            WWW www = new WWW(REMOTE_LINK, GetBytes(logDataStr));
            numLogsSent++;
            return www;
        }

        private byte[] GetBytes(string str)
        {
            // Copies the string's UTF-16 code units raw, two bytes per char in machine byte order,
            // without any text encoder.
            byte[] bytes = new byte[str.Length * 2];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        public void HandleRemoteResponse(byte[] result)
        {
            print("Logger.HandleNetworkGet() logged remotely");
        }


    }
}
