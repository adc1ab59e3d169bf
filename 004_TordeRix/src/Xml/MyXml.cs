/*
 * Reads and edits XML files through XPath, either on one document loaded into a MyXml instance or,
 * in the static methods, on a file loaded anew on each call. Most reads and writes hold a named
 * Mutex called _XML_LOCK, so threads and processes opening that same name take turns; each call
 * creates its own Mutex object, waits on it, then releases and closes it in finally. Writers save
 * the whole document back to its path right after the change. Most failures are caught and
 * reported as null, an empty string or false rather than thrown.
 */
using System;
using System.Linq;
using System.Xml;

namespace TordeRix.Xml
{
    public class MyXml
    {
        /// <summary>
        /// File that the Open overloads check for and that the instance writers save to.
        /// </summary>
        private string _xmlPath;
        /// <summary>
        /// Document used by the instance methods; it stays empty until an Open overload succeeds.
        /// </summary>
        private XmlDocument xmlDoc;

        public MyXml(string xmlPath)
        {
            _xmlPath = xmlPath;
            xmlDoc = new XmlDocument();
            // With no resolver, external resources such as DTDs named by URI are not fetched while
            // loading.
            xmlDoc.XmlResolver = null;
        }

        public string Path
        {
            get { return _xmlPath; }
        }

        public bool Open()
        {
            // A missing file returns false without loading anything.
            if (!System.IO.File.Exists(_xmlPath))
                return false;

            try
            {
                // Any parse or I/O error is reported as false.
                xmlDoc.Load(_xmlPath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool Open(string content)
        {
            // The file at Path must exist even though the XML is parsed from content; later
            // instance writes save this content over that file.
            if (!System.IO.File.Exists(_xmlPath))
                return false;

            try
            {
                xmlDoc.LoadXml(content);
                return true;
            }
            catch
            {
                return false;
            }
            
        }

        public bool Open(XmlReader reader)
        {
            // Same existence rule: the reader supplies the XML, yet Path must name an existing
            // file, which the writers later overwrite.
            if (!System.IO.File.Exists(_xmlPath))
                return false;

            try
            {
                xmlDoc.Load(reader);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 获取Xml节点的内容。
        /// </summary>
        /// <param name="nodePath">节点的XPath路径。</param>
        /// <returns>Xml节点的内容。</returns>
        public string GetNodeInnerText(string nodePath, int index = 0)
        {
            // New handle on the shared named mutex; false means this thread does not own it until
            // WaitOne returns.
            System.Threading.Mutex mutex = new System.Threading.Mutex(false, "_XML_LOCK");
            try
            {
                mutex.WaitOne();
                // nodePath is an XPath evaluated against the loaded document; index picks among
                // all matches counting from 0, e.g. index 1 of three item matches is the second.
                XmlNodeList nodeList = xmlDoc.SelectNodes(nodePath);
                if (nodeList == null || nodeList.Count == 0)
                    return null;

                // A negative or too-large index returns null, the same as no match.
                if (0 > index || nodeList.Count <= index)
                    return null;

                return nodeList[index].InnerText;
            }
            catch
            {
                // An invalid XPath throws and is reported as null.
                return null;
            }
            finally
            {
                // Release comes before Close so the named mutex is given up while this handle is
                // still open.
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }

        /// <summary>
        /// 设置Xml节点的内容。
        /// </summary>
        /// <param name="nodePath">节点的XPath路径。</param>
        /// <param name="value">要设置的内容。</param>
        /// <returns>表示是否成功。</returns>
        public bool WriteNodexInnerText(string nodePath, string value, int index = 0)
        {
            System.Threading.Mutex mutex = new System.Threading.Mutex(false, "_XML_LOCK");
            try
            {
                mutex.WaitOne();
                XmlNodeList nodeList = xmlDoc.SelectNodes(nodePath);
                if (nodeList == null || nodeList.Count == 0)
                    return false;

                if (0 > index || nodeList.Count <= index)
                    return false;

                // Setting InnerText replaces all children of the node with a single text node, so
                // nested elements under it are lost.
                nodeList[index].InnerText = value;

                // The whole document is written to Path while the mutex is still held, so readers
                // that also take the mutex do not load a half-written file.
                xmlDoc.Save(_xmlPath);

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }

        public string GetXmlNodeAttributeValue(string nodePath, string attribute, UInt32 nodeIndex = 0)
        {
            System.Threading.Mutex mutex = new System.Threading.Mutex(false, "_XML_LOCK");
            try
            {
                mutex.WaitOne();
                XmlNodeList nodeList = xmlDoc.SelectNodes(nodePath);
                // nodeIndex is unsigned, so only the upper bound needs checking; a missing node
                // gives an empty string.
                if (nodeList == null || nodeIndex >= nodeList.Count)
                    return "";

                XmlNode node = nodeList[(int)nodeIndex];

                // A missing attribute makes the indexer return null and the dereference throw,
                // which the catch turns into null; so "" means no node and null means no attribute
                // or an error.
                return node.Attributes[attribute].Value;
            }
            catch
            {
                return null;
            }
            finally
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }

        /// <summary>
        /// 对Xml节点的属性赋值
        /// </summary>
        /// <param name="nodePath">节点路径</param>
        /// <param name="attribute">属性</param>
        /// <param name="value">属性值</param>
        /// <param name="nodeIndex">节点序号</param>
        /// <returns>成功返回True，失败返回False</returns>
        public bool WriteXmNodeAttributeValue(string nodePath, string attribute, string value, UInt32 nodeIndex = 0)
        {
            System.Threading.Mutex mutex = new System.Threading.Mutex(false, "_XML_LOCK");
            
            try
            {
                mutex.WaitOne();
                XmlNodeList nodeList = xmlDoc.SelectNodes(nodePath);
                if (nodeList == null || nodeIndex >= nodeList.Count)
                    return false;

                XmlNode node = nodeList[(int)nodeIndex];
                // A missing attribute is created and appended after the node's other attributes,
                // while an existing one keeps its place and gets the new value. A node without
                // attributes, such as a text node, throws and returns false.
                if (node.Attributes[attribute] == null)
                {
                    XmlAttribute newattr = xmlDoc.CreateAttribute(attribute);
                    newattr.Value = value;
                    node.Attributes.Append(newattr);
                }
                else
                {
                    node.Attributes[attribute].Value = value;
                }

                // Saved to Path at once, under the mutex.
                xmlDoc.Save(_xmlPath);

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }
        
        //创建Xml文档
        public static bool CreateXmlDocument(string xmlPath, string root)
        {
            // No mutex is taken here, and any file already at xmlPath is overwritten; e.g. root
            // "config" gives a declaration followed by an empty config element. An invalid element
            // name or an I/O error returns false.
            try
            {
                //创建一个Xml文档对象
                XmlDocument xmlDoc = new XmlDocument();
                //建立一个声明对象，参数包括：节点类型，版本，字节编码
                XmlNode dec = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", "");
                //追加到文档对象中
                xmlDoc.AppendChild(dec);

                //建立一个节点对象，参数为字符串类型，值:root
                XmlNode rootNode = xmlDoc.CreateNode(XmlNodeType.Element, root, null);
                //将节点添加到文档对象中
                xmlDoc.AppendChild(rootNode);

                xmlDoc.Save(xmlPath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 给指定的XML每级节点添加相应的子节点
        /// </summary>
        /// <param name="xmlPath">指定XML的路径</param>
        /// <param name="nodePath">XML的节点路径--首级节点必须存在</param>
        /// <returns></returns>
        public static bool AppendSingleXmlNode(string xmlPath, string nodePath)
        {
            // nodePath is split on '/' into plain element names, e.g. "config/net/ip". The first
            // segment must already exist, and each missing later level is created. With only
            // <config> present, <net><ip/></net> is added. Nothing is saved unless every step
            // succeeds. Load, edit and save happen under one hold of the mutex, as in the other
            // writers.
            System.Threading.Mutex mutex = new System.Threading.Mutex(false, "_XML_LOCK");
            try
            {
                mutex.WaitOne();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                // The document is local to this call, so a MyXml instance already holding the same
                // file does not see the change until it opens the file again.
                xmlDoc.Load(xmlPath);

                //已存在完整路径
                XmlNode node = xmlDoc.SelectSingleNode(nodePath);
                // Nothing is saved when the full path already resolves.
                if (node != null)
                    return true;

                string[] pathNames = nodePath.Split('/');
                if (pathNames == null)
                    return false;
                int count = pathNames.Length;
                if (0 == count)
                    return false;

                // The first segment is selected from the document node, so it must be the root
                // element's name.
                XmlNode parent = xmlDoc.SelectSingleNode(pathNames[0]);
                if (parent == null)
                    return false;
                int index = 1;
                string xmlPposition = pathNames[0];
                XmlNode currentNode = null;
                XmlNode lastNode = parent;
                while (count > index)
                {
                    xmlPposition = xmlPposition + "/" + pathNames[index];
                    // Each existing level is found by selecting the accumulated path, which takes
                    // the first match, so new levels hang under the first matching node at each
                    // depth.
                    currentNode = xmlDoc.SelectSingleNode(xmlPposition);
                    //判断当前节点是否存在
                    if (currentNode != null)
                    {
                        index++;
                        lastNode = currentNode;
                        continue;
                    }

                    // Once one level is missing, no deeper accumulated path can match either, so
                    // every remaining pass creates a new element.
                    currentNode = xmlDoc.CreateElement(pathNames[index]);
                    lastNode.AppendChild(currentNode);
                    lastNode = currentNode;
                    index++;
                }

                xmlDoc.Save(xmlPath);
                return true;
            }

            catch
            {
                return false;
            }
            finally
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }

        }

        //添加Xml节点
        /// <summary>
        /// 给指定路径的xml文件添加节点
        /// </summary>
        /// <param name="xmlPath"></param>xml文件的路径
        /// <param name="parentNodeIndex"></param>父节点第几个
        /// <param name="parentNodePath"></param>父节点
        /// <param name="nodeName"></param>要添加节点名称
        /// <returns></returns>
        public static bool AppendXmlNode(string xmlPath, int parentNodeIndex, string parentNodePath, string nodeName)
        {
            // Always adds a new empty element, even when one with that name already exists.
            // parentNodeIndex counts matches of parentNodePath from 0. Load, edit and save happen
            // under one hold of the mutex.
            System.Threading.Mutex mutex = new System.Threading.Mutex(false, "_XML_LOCK");
            try
            {
                mutex.WaitOne();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(xmlPath);
                // parentNodePath is an XPath; with three matches, parentNodeIndex 2 picks the
                // last, and 3 returns false without saving.
                XmlNodeList xnlist = xmlDoc.SelectNodes(parentNodePath);
                if (0 > parentNodeIndex || xnlist.Count <= parentNodeIndex)
                    return false;
                XmlNode parent = xnlist[parentNodeIndex];
                // An invalid element name makes CreateElement throw, which is reported as false.
                XmlNode currentNode = xmlDoc.CreateElement(nodeName);
                parent.AppendChild(currentNode);
                xmlDoc.Save(xmlPath);
                return true;
            }

            catch
            {
                return false;
            }
            finally
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }

        }

        private static object xmllock = new object();


        /// <summary>
        /// 根据路径表达式获取节点集合
        /// </summary>
        /// <param name="xmlPath"></param>xml文件路径
        /// <param name="nodePath"></param>节点路径
        /// <returns></returns>节点集合
        public static XmlNodeList GetXmlNodeList(string xmlPath, string nodePath)
        {
            // A missing file returns null before the mutex is taken.
            if (!System.IO.File.Exists(xmlPath))
                return null;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            System.Threading.Mutex mutex = new System.Threading.Mutex(false, "_XML_LOCK");
            try
            {
                mutex.WaitOne();
                xmlDoc.Load(xmlPath);
                XmlNodeList nodeList = xmlDoc.SelectNodes(nodePath);
                // The returned nodes belong to a document local to this call, so changes to them
                // are never saved; an unmatched path gives an empty list rather than null.
                return nodeList;
            }
            catch
            {
                return null;
            }
            finally
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }

        public static string GetXmlNodeInnerText(string xmlPath,string nodePath)
        {
            if (!System.IO.File.Exists(xmlPath))
                return null;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            System.Threading.Mutex mutex = new System.Threading.Mutex(false, "_XML_LOCK");
            try
            {
                mutex.WaitOne();
                xmlDoc.Load(xmlPath);
                // Only the first match is read; an unmatched path dereferences null and the catch
                // returns null, as do a missing file and a parse error.
                return xmlDoc.SelectSingleNode(nodePath).InnerText;
            }
            catch
            {
                return null;
            }
            finally
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }

        /// <summary>
        /// 修改节点内容
        /// </summary>
        /// <param name="xmlPath">xml文件路径</param>
        /// <param name="nodePath">节点路径</param>
        /// <param name="text">节点内容</param>
        /// <returns></returns>
        public static bool WriteXmlNodeInnerText(string xmlPath,string nodePath,string text)
        {
            if (!System.IO.File.Exists(xmlPath))
                return false;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            System.Threading.Mutex mutex = new System.Threading.Mutex(false, "_XML_LOCK");
            try
            {
                mutex.WaitOne();
                xmlDoc.Load(xmlPath);
                // Only the first node matching nodePath is changed; an unmatched path returns
                // false without saving.
                XmlNode node = xmlDoc.SelectSingleNode(nodePath);
                if (node == null)
                    return false;

                // As in the instance writer, child elements of the node are replaced by the text.
                node.InnerText = text;

                xmlDoc.Save(xmlPath);

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }

        /// <summary>
        /// 根据Xml节点取节点属性值
        /// </summary>
        /// <param name="xmlPath">xml文件路径</param>
        /// <param name="nodePath">节点路径</param>
        /// <param name="attribute">节点属性</param>
        /// <param name="nodeIndex">节点位置</param>
        /// <returns>节点属性值</returns>
        public static string GetXmlNodeAttributeValue(string xmlPath, string nodePath, string attribute, UInt32 nodeIndex = 0)
        {
            if (!System.IO.File.Exists(xmlPath))
                return null;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            System.Threading.Mutex mutex = new System.Threading.Mutex(false, "_XML_LOCK");
            try
            {
                mutex.WaitOne();
                xmlDoc.Load(xmlPath);
                XmlNodeList nodeList = xmlDoc.SelectNodes(nodePath);
                // Same result rules as the instance reader: "" when nodeIndex is past the matches,
                // null when the attribute is missing, the file is missing or loading fails.
                if (nodeList == null || nodeIndex >= nodeList.Count)
                    return "";

                XmlNode node = nodeList[(int)nodeIndex];

                return node.Attributes[attribute].Value;
            }
            catch
            {
                return null;
            }
            finally
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }

        /// <summary>
        /// 对Xml节点的属性赋值
        /// </summary>
        /// <param name="xmlPath">xml文件路径</param>
        /// <param name="nodePath">节点路径</param>
        /// <param name="attribute">属性</param>
        /// <param name="value">属性值</param>
        /// <param name="nodeIndex">节点序号</param>
        /// <returns>成功返回True，失败返回False</returns>
        public static bool WriteXmNodeAttributeValue(string xmlPath, string nodePath, string attribute, string value, UInt32 nodeIndex = 0)
        {
            if (!System.IO.File.Exists(xmlPath))
                return false;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            System.Threading.Mutex mutex = new System.Threading.Mutex(false, "_XML_LOCK");
            try
            {
                mutex.WaitOne();
                xmlDoc.Load(xmlPath);
                XmlNodeList nodeList = xmlDoc.SelectNodes(nodePath);
                if (nodeList == null || nodeIndex >= nodeList.Count)
                    return false;

                XmlNode node = nodeList[(int)nodeIndex];
                // Missing attributes are appended and existing ones overwritten, as in the
                // instance writer, before the whole file is saved under the mutex.
                if (node.Attributes[attribute] == null)
                {
                    XmlAttribute newattr = xmlDoc.CreateAttribute(attribute);
                    newattr.Value = value;
                    node.Attributes.Append(newattr);
                }
                else
                {
                    node.Attributes[attribute].Value = value;
                }

                xmlDoc.Save(xmlPath);

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }

    }
}
