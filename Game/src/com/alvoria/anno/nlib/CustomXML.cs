/*
 * Downloads a text resource through a Unity WWW coroutine and passes it to stored callbacks inside
 * a flash-style "complete" event, and separately wraps one XmlNode for reading. LoadFileAsWWWText
 * stores the callbacks, adjusts the address and starts WaitForRequest on RalroTix.E. After a
 * failure, WaitForRequest swaps the URL's base address for the next entry of
 * CustomPreloader.STATIC_FILES_URL_LIST and restarts itself. setXMLString parses text into the
 * root node, and the navigation methods return new wrappers around child or descendant nodes whose
 * attributes read with defaults.
 */
using flash.events;
using System.Collections;
using System.Xml;
using System.Net;
using System;
using UnityEngine;

namespace com.alvoria.anno.nlib
{
    public class CustomXML
    {
        /// <summary>
        /// Null until setXMLString runs or a parent wrapper assigns it, and the attribute getters
        /// need it set.
        /// </summary>
        public XmlNode mInternXmlList;

        private Delegate mCallback;
        private Delegate mCompleted;
        /// <summary>
        /// Index of the base address in use; it only grows, so it carries over to later loads on
        /// this instance.
        /// </summary>
        private int mRequestFailCounter;
        public static string mErrorLastXMLElement;

        public CustomXML()
        {
        }

        IEnumerator WaitForRequest(WWW www)
        {
            // check for errors
            yield return www;

            if (www.error == null)
            {
                // The text travels in a URLLoader set as the event target, the way a flash load
                // would deliver it, and the callback runs before the optional completed handler.
                flash.events.Event flashEvent = new flash.events.Event("complete", false, false);

                flash.net.URLLoader loader = new flash.net.URLLoader(null);
                flashEvent.target = loader;

                loader.text = www.text;

                // result was read successfully!
                mCallback.DynamicInvoke(new object[] { flashEvent });

                // there is a valid complete call back available:
                if (mCompleted != null)
                {
                    mCompleted.DynamicInvoke(new object[] { flashEvent });
                }
            }
            else
            {
                mRequestFailCounter++;

                // With three addresses, the first failure swaps address 0 for address 1, the
                // second swaps 1 for 2, and the third gives up.
                if (mRequestFailCounter < com.alvoria.anno.preloader.CustomPreloader.STATIC_FILES_URL_LIST.length)
                {
                    // there is a counter running:
                    // call for the file on next url:

                    string url = www.url;
                    string newUrl = flash.String.replace(url, com.alvoria.anno.preloader.CustomPreloader.STATIC_FILES_URL_LIST[mRequestFailCounter - 1], com.alvoria.anno.preloader.CustomPreloader.STATIC_FILES_URL_LIST[mRequestFailCounter]);

                    WWW newWww = new UnityEngine.WWW(newUrl);
                    RalroTix.E.startCoroutine(WaitForRequest(newWww));
                }
                else
                {
                    // xml file (or file-ressource in general) can't be read 
                    // (no internet connection available):
                    if (checkInternetConnection())
                    {
                        // The error shows only when the connectivity probe succeeds; otherwise the
                        // failure passes silently and neither callback runs.
                        ErrorMessages.showIOErrorMessage("CustomXML: " + www.url);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces any stored callbacks, so two loads started on one instance before either
        /// finishes both report to the later pair.
        /// </summary>
        public void LoadFileAsWWWText(String _url, flash.Function _callback, flash.Function _completed, bool _load_no_cache = false, bool _load_enc = false)
        {
            // we need to store callback for later use:
            mCallback = _callback;

            // we need to store completed function for later use:
            mCompleted = _completed;

            if (_load_enc)
            {
                // The suffix comes before the cache query, so "a.xml" with both flags becomes
                // "a.xml_enc?id=" plus the current time.
                _url += "_enc";
            }

            // If the XML download needs to be fresh, we need to explicitly control the cache
            if (_load_no_cache)
            {
                _url = _url + "?id=" + new flash.Date().time;
            }

            // Start a download of the given URL
            WWW www = new WWW(_url);
            RalroTix.E.startCoroutine(WaitForRequest(www));
        }

        public void LoadFile(Byte[] data, Delegate _callback, Delegate _completed, bool _load_no_cache = false, bool _load_enc = false)
        {
        }

        /// <summary>
        /// Blocking check: opening a response from a fixed public web address counts as online, and
        /// any exception counts as offline.
        /// </summary>
        private bool checkInternetConnection()
        {
            try
            {
            using (WebClient client = new WebClient())
            {
                using (client.OpenRead("http://www.google.com"))
                {
                    return true;
                }
            }
            }
            catch
            {
                return false;
            }
        }

        public void setXMLString(String _string)
        {
            XmlDocument xml_doc = new XmlDocument();

            xml_doc.LoadXml(_string);

            // Drop a leading XML declaration so FirstChild is the root element; another leading
            // node, such as a comment, would become the wrapped node.
            if (xml_doc.FirstChild.NodeType == XmlNodeType.XmlDeclaration)
            {
                xml_doc.RemoveChild(xml_doc.FirstChild);
            }

            mInternXmlList = xml_doc.FirstChild;
        }

        public flash.Vector<CustomXML> createChildrenArray()
        {
            flash.Vector<CustomXML> new_vector = new flash.Vector<CustomXML>();

            if (mInternXmlList == null)
            {
                return new_vector;
            }

            for (Int32 i = 0; i < mInternXmlList.ChildNodes.Count; ++i)
            {
                XmlNode childNode = mInternXmlList.ChildNodes[i];

                // Only comments are skipped; text and CDATA children get wrappers too.
                if (childNode.NodeType == XmlNodeType.Comment)
                {
                    continue;
                }

                CustomXML newChildXmlList = new CustomXML();
                newChildXmlList.mInternXmlList = childNode;

                new_vector.push(newChildXmlList);
            }

            return new_vector;
        }

        public CustomXML moveToSubNode(String _string)
        {
            CustomXML new_list = new CustomXML();
            // ".//" matches at any depth and takes the first match in document order; with no
            // match the new wrapper holds null.
            new_list.mInternXmlList = mInternXmlList.SelectSingleNode(".//" + _string);
            return new_list;
        }

        public Boolean HasSubNode(String _string)
        {
            // Unlike moveToSubNode, this checks only direct child elements.
            return mInternXmlList[_string] != null;
        }

        public String getAttributeString(String _string)
        {
            XmlAttribute attribute = mInternXmlList.Attributes[_string];

            if (attribute != null)
            {
                return attribute.Value;
            }

            return String.Empty;
        }

        public Double GetAttributeFloatingPoint(String _string)
        {
            var attribute = mInternXmlList.Attributes[_string];

            if (attribute != null)
            {
                return flash.Object.Number(attribute.Value);
            }

            return 0.0;
        }

        public Int32 getAttributeInt(String _string)
        {
            var attribute = mInternXmlList.Attributes[_string];

            if (attribute != null)
            {
                return flash.Object.@int(attribute.Value);
            }

            return 0;
        }

        public Boolean GetAttributeBool(String _string)
        {
            var attribute = mInternXmlList.Attributes[_string];

            if (attribute != null)
            {
                // Only the exact text "true" counts; "True" or "1" give false.
                return attribute.Value == "true";
            }

            return false;
        }

        public Boolean GetAttributeBoolDebug(String _string)
        {
            Boolean result = this.GetAttributeBool(_string);
            // Records, for example, "[GetAttributeBoolDebug] visible result: True" in the static
            // field shared by all instances.
            mErrorLastXMLElement = "[GetAttributeBoolDebug] " + _string + " result: " + result;
            return result;
        }

        public XmlNode getRawXML()
        {
            return mInternXmlList;
        }

        public void destroy()
        {
        }
    }
}
