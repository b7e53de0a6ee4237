/*
 * Holds a list of user names, serializes it to XML, and builds HTTP requests that fetch or replace
 * that list on a server. The server's base address is passed in as mas, together with a token. The
 * make… methods build the requests and share makeUrl and a retry count of 2. The send… methods log
 * and send those requests through a common helper and return the request to the caller. The GET
 * request is static since it carries no body; the PUT request is an instance method because its
 * body is this object's serialized list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using RalroTix;

using logs = RalroTix.Logging;

using EHttpHeaders = RalroTix.Http.HttpHeaders;
using HttpRequest  = RalroTix.Http.HttpRequest;
using HttpVerb     = RalroTix.Http.HttpVerb;
using HttpVerbs    = RalroTix.Http.HttpVerbs;


namespace AOT.Account
{
    [XmlRoot("userList")]
    public class BlockList
    {
        /// <summary>
        /// With XmlElement on a list, each name becomes its own userList element directly under the
        /// root, with no wrapper element. For example, names a and b give a userList root holding
        /// two userList children.
        /// </summary>
        [XmlElement("userList")]
        public List<string> userList = new List<string>();


        /// <summary>
        /// This is passed to Serialize so the output carries no xsi or xsd namespace declarations.
        /// </summary>
        private static readonly XmlSerializerNamespaces EMPTY_NAMESPACES = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });
        #pragma warning disable 183
        private static readonly XmlSerializer XML_SERIALIZER = new XmlSerializer(typeof(BlockList));
        private static readonly XmlWriterSettings XML_WRITER_SETTINGS = new XmlWriterSettings
        {
            Indent             = false,
            OmitXmlDeclaration = true,
            CloseOutput        = false,
            Encoding           = Encoding.UTF8
        };


        public bool empty()
        {
            return userList.count() == 0;
        }
        
        public void addUser(string userName)
        {
            userList.Add(userName);
        }

        public void setUserList(List<string> list)
        {
            // Stores the caller's list itself, so later changes made through either reference are
            // seen by both.
            userList = list;
        }


        public static HttpRequest sendGetBlockListRequest(string mas, string token)
        {
            return sendRequest(mas, token, makeGetBlockListRequest);
        }

        public static HttpRequest makeGetBlockListRequest(string mas, string token)
        {
            return makeRequest(HttpVerb.GET, mas, "request_blocklist", token);
        }


        public HttpRequest sendUpdateBlockListRequest(string mas, string token)
        {
            return sendRequest(mas, token, makeUpdateMeRequest);
        }
        
        public HttpRequest makeUpdateMeRequest(string mas, string token)
        {
            return makeXmlRequest(HttpVerb.PUT, mas, "change_blocklist", token);
        }


        private static HttpRequest sendRequest(string mas, string token, Func<string, string, HttpRequest> makeRequest)
        {
            var request = makeRequest(mas, token);
            logs.Log.xwarn("ACCOUNT", "[{0}] BlockList.sendRequest({1})", request.id, request);
            request.send();
            return request;
        }

        private static HttpRequest makeRequest(HttpVerb verb, string mas, string page, string token)
        {
            var url     = makeUrl(mas, page, token);
            var result  = HttpVerbs.makeRequest(verb, url);
            // A retry count of 2 is set on every request built here and in makeXmlRequest.
            result.maximumRetryCount = 2;
            return result;
        }

        private static string makeUrl(string mas, string page, string token)
        {
            // A slash is added only when needed: mas "base" and mas "base/" both give
            // "base/request_blocklist/?token=abc" for page request_blocklist and token abc.
            var slashOrNothing = mas.EndsWith("/") ? string.Empty : "/";
            return string.Format("{0}{1}{2}/?token={3}", mas, slashOrNothing, page, token);
        }

        private HttpRequest makeXmlRequest(HttpVerb verb, string mas, string page, string token)
        {
            var url = makeUrl(mas, page, token);
            var result = HttpVerbs.makeRequest(verb, url, serializeToXmlBuffer());
            result.addTextXmlHeader();
            result.maximumRetryCount = 2;
            return result;
        }

        public string serializeToXmlString()
        {
            var buffer = serializeToXmlBuffer();
            return E.utf8Encoding.GetString(buffer.items, 0, buffer.count);
        }

        public Buffer<byte> serializeToXmlBuffer()
        {
            return serialize();
        }

        private Buffer<byte> serialize()
        {
            try
            {
                using (var memoryStream = new MemoryStream())
                {
                    // The writer is disposed before ToArray so that its buffered output is flushed
                    // into the stream first.
                    using (var writer = XmlWriter.Create(memoryStream, XML_WRITER_SETTINGS))
                        XML_SERIALIZER.Serialize(writer, this, EMPTY_NAMESPACES);

                    var result = memoryStream.ToArray();
                    return new Buffer<byte>(result, result.Length);
                }
            }
            catch (Exception e)
            {
                logs.Log.xerror("ACCOUNT", "BlockList.serialize({0}): {1}", this, e);
                // On any serialization error, the exception is logged and a default buffer is
                // returned instead of throwing.
                return default(Buffer<byte>);
            }
        }
        
        public override string ToString()
        {
            return string.Format("<{0}>", userList.toString());
        }
    }
}
