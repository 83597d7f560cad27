/*
 * Keeps track of open documents under increasing numeric IDs. Each entry stores the document's
 * handle, full path, name and a list of pages held as SheetInfo. DocumentList finds entries by ID
 * through a dictionary, and by handle, path or name with a linear scan that returns the first
 * match. DocumentInfo keeps its pages unique by name and finds them by name or by handle.
 */
using System.Collections.Generic;

namespace Sakura.GW.AbstractLayer.Document
{
    public class DocumentList
    {
        /// <summary>
        /// Only ever grows, so IDs start at 1 and a removed ID is never handed out again.
        /// </summary>
        private long docCounter;
        private Dictionary<long, DocumentInfo> docInfos = new Dictionary<long, DocumentInfo>();

        /// <summary>
        /// Refuses a null handle or one already registered, and leaves index at -1 in that case. A
        /// duplicate path is not checked. For example, the first two adds get IDs 1 and 2, and
        /// after Remove(1) the next add gets 3.
        /// </summary>
        public bool Add(object handleDoc, string fullPath, out long index)
        {
            index = -1;
            if (handleDoc != null)
            {
                DocumentInfo info = GetDocumentInfo(handleDoc);
                if (info == null)
                {
                    // The counter is increased before it is used, which is why the first ID is 1.
                    docCounter++;
                    docInfos.Add(docCounter, new DocumentInfo(docCounter, handleDoc, fullPath));
                    index = docCounter;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false when the ID is unknown, and changes nothing in that case.
        /// </summary>
        public bool Remove( long index )
        {
            if (docInfos.Remove(index))
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// docName is only set through its property, so a document with no name set matches only a
        /// search for null.
        /// </summary>
        public DocumentInfo GetDocumentInfoWithName( string docName )
        {
            foreach (KeyValuePair<long,DocumentInfo> entry in docInfos)
            {
                if (entry.Value.docName == docName)
                    return entry.Value;
            }
            return null;
        }
        public DocumentInfo GetDocumentInfo(long index)
        {
            if (docInfos.ContainsKey(index))
            {
                return docInfos[index];
            }
            return null;
        }

        /// <summary>
        /// Both operands are typed object, so == compares references, not contents.
        /// </summary>
        public DocumentInfo GetDocumentInfo(object docHandle)
        {
            foreach (KeyValuePair<long, DocumentInfo> entry in docInfos)
            {
                if (entry.Value.handleDoc == docHandle)
                {
                    return entry.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// String == is an exact, case-sensitive comparison. Paths that differ only in case or
        /// separators do not match.
        /// </summary>
        public DocumentInfo GetDocumentInfo(string fullPath)
        {
            foreach (KeyValuePair<long, DocumentInfo> entry in docInfos)
            {
                if (entry.Value.fullPath == fullPath)
                {
                    return entry.Value;
                }
            }
            return null;
        }
    }

    public class DocumentInfo
    {
        public long indexDoc { get; private set; }
        public object handleDoc { get; private set; }
        public string fullPath { get; set; }
        public string docName { get; set; }
        /// <summary>
        /// Page names are unique within a document, because AddPage refuses a duplicate name.
        /// </summary>
        List<Sakura.GW.Manager.SheetInfo> sheetInfoList = new List<Sakura.GW.Manager.SheetInfo>();

        public DocumentInfo(long index, object doc, string FullPath)
        {
            indexDoc = index;
            handleDoc = doc;
            fullPath = FullPath;
        }

        /// <summary>
        /// Refuses a name that already exists, but does not check whether the handle is already
        /// listed under another name.
        /// </summary>
        public bool AddPage(object handle, string pageName)
        {
            Sakura.GW.Manager.SheetInfo info = sheetInfoList.Find(
                delegate(Sakura.GW.Manager.SheetInfo item)
                { return item.sheetName == pageName; }
            );
            if (info == null)
            {
                sheetInfoList.Add(new Sakura.GW.Manager.SheetInfo(handle, pageName));
                return true;
            }

            return false;
        }

        public Sakura.GW.Manager.SheetInfo GetPage(string pageName)
        {
            Sakura.GW.Manager.SheetInfo info = sheetInfoList.Find(
                delegate(Sakura.GW.Manager.SheetInfo item)
                { return item.sheetName == pageName; }
            );

            return info;
        }

        /// <summary>
        /// Reference comparison on the handle. With duplicate handles, the first page added wins.
        /// </summary>
        public Sakura.GW.Manager.SheetInfo GetPage(object handlePage)
        {
            Sakura.GW.Manager.SheetInfo info = sheetInfoList.Find(
                 delegate(Sakura.GW.Manager.SheetInfo item)
                 { return item.handlePage == handlePage; }
             );
            return info;
        }


        /// <summary>
        /// Returns false if the name is unknown, otherwise the result of List.Remove.
        /// </summary>
        public bool RemovePage(string pageName)
        {
            Sakura.GW.Manager.SheetInfo info = GetPage(pageName);
            if (info != null)
            {
                return (sheetInfoList.Remove(info));
            }

            return false;
        }

        public bool RemovePage(object handlePage)
        {
            Sakura.GW.Manager.SheetInfo info = GetPage(handlePage);
            if (info != null)
            {
                return (sheetInfoList.Remove(info));
            }

            return false;
        }

        /// <summary>
        /// Returns null for an unknown name, and also when the page was stored with a null handle.
        /// </summary>
        public object GetPageHandle(string pageName)
        {
            Sakura.GW.Manager.SheetInfo info = GetPage(pageName);
            if (info != null)
            {
                return info.handlePage;
            }
            return null;
        }
    }
}
