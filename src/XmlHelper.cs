using System;
using System.Collections.Generic;
using System.Xml;

namespace KantanEcomapCore
{
    /// <summary>
    /// XML関連
    /// カーソル位置の要素に対して子要素の追加・読込を行う
    /// </summary>
    internal class XmlHelper
    {
        /// <summary>
        /// ドキュメント
        /// </summary>
        private XmlDocument _doc;

        /// <summary>
        /// カーソル位置の要素
        /// </summary>
        private XmlNode _cursor;

        /// <summary>
        /// 指定のルート要素で新規作成
        /// </summary>
        /// <param name="rootName">ルート要素名</param>
        public XmlHelper(string rootName)
        {
            _doc = new XmlDocument();
            _doc.AppendChild(_doc.CreateXmlDeclaration("1.0", "utf-8", null));
            _cursor = _doc.AppendChild(_doc.CreateElement(rootName));
        }

        /// <summary>
        /// 読み込んだドキュメントから作成
        /// </summary>
        /// <param name="doc">ドキュメント</param>
        /// <param name="rootName">ルート要素名</param>
        private XmlHelper(XmlDocument doc, string rootName)
        {
            if (doc.DocumentElement == null || doc.DocumentElement.Name != rootName)
                throw new ApplicationException("root element is not " + rootName);

            _doc = doc;
            _cursor = doc.DocumentElement;
        }

        /// <summary>
        /// ファイルを読み込む
        /// </summary>
        /// <param name="file">ファイル名</param>
        /// <param name="rootName">ルート要素名</param>
        /// <returns></returns>
        public static XmlHelper Load(string file, string rootName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return new XmlHelper(doc, rootName);
        }

        /// <summary>
        /// XML文字列を読み込む
        /// </summary>
        /// <param name="xml">XML文字列</param>
        /// <param name="rootName">ルート要素名</param>
        /// <returns></returns>
        public static XmlHelper LoadXml(string xml, string rootName)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return new XmlHelper(doc, rootName);
        }

        /// <summary>
        /// 値を持つ子要素を追加する（カーソルは移動しない）
        /// </summary>
        /// <param name="name">要素名</param>
        /// <param name="value">値（現在のカルチャで文字列にする）</param>
        /// <returns></returns>
        public XmlHelper AddEle(string name, object value)
        {
            XmlElement ele = _doc.CreateElement(name);
            ele.InnerText = Convert.ToString(value);
            _cursor.AppendChild(ele);
            return this;
        }

        /// <summary>
        /// 子要素を追加し、カーソルをその要素に移動する
        /// </summary>
        /// <param name="name">要素名</param>
        /// <returns></returns>
        public XmlHelper AddEle(string name)
        {
            _cursor = _cursor.AppendChild(_doc.CreateElement(name));
            return this;
        }

        /// <summary>
        /// カーソルを親要素に移動する
        /// </summary>
        /// <returns></returns>
        public XmlHelper MoveParent()
        {
            _cursor = _cursor.ParentNode;
            return this;
        }

        /// <summary>
        /// カーソルを子要素に移動する
        /// </summary>
        /// <param name="name">要素名</param>
        /// <returns></returns>
        public XmlHelper Move(string name)
        {
            _cursor = GetEle(name);
            return this;
        }

        /// <summary>
        /// カーソルを指定の要素に移動する
        /// </summary>
        /// <param name="node">要素</param>
        /// <returns></returns>
        public XmlHelper Move(XmlNode node)
        {
            _cursor = node;
            return this;
        }

        /// <summary>
        /// 子要素の値を取得する
        /// </summary>
        /// <param name="name">要素名</param>
        /// <returns></returns>
        public string Value(string name)
        {
            return GetEle(name).InnerText;
        }

        /// <summary>
        /// カーソル位置の要素名
        /// </summary>
        /// <returns></returns>
        public string Name()
        {
            return _cursor.Name;
        }

        /// <summary>
        /// 子要素の一覧
        /// </summary>
        /// <returns></returns>
        public List<XmlNode> GetEles()
        {
            return GetEles(null);
        }

        /// <summary>
        /// 指定の名前の子要素の一覧
        /// </summary>
        /// <param name="name">要素名（nullは全て）</param>
        /// <returns></returns>
        public List<XmlNode> GetEles(string name)
        {
            List<XmlNode> list = new List<XmlNode>();
            foreach (XmlNode node in _cursor.ChildNodes)
            {
                if (node is XmlElement && (name == null || node.Name == name))
                    list.Add(node);
            }
            return list;
        }

        /// <summary>
        /// ファイルに保存する
        /// </summary>
        /// <param name="file">ファイル名</param>
        public void Save(string file)
        {
            _doc.Save(file);
        }

        /// <summary>
        /// XML文字列を取得する
        /// </summary>
        /// <returns></returns>
        public string GetXml()
        {
            return _doc.OuterXml;
        }

        /// <summary>
        /// 子要素を取得する（ない場合は例外）
        /// </summary>
        /// <param name="name">要素名</param>
        /// <returns></returns>
        private XmlElement GetEle(string name)
        {
            XmlElement ele = _cursor[name];
            if (ele == null)
                throw new ApplicationException("element not found: " + name);
            return ele;
        }
    }
}
