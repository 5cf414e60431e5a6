/*
 * Data for a hyperlink that opens a web address. Every new instance and every clone gets a fresh
 * Guid string as HyperlinkId. Equality and hashing use only that id, so two links with the same
 * Url are still distinct.
 */
using System;

namespace PriviZo.Hyperlink
{
    /// <summary>
    /// 打开网址 超链接数据
    /// </summary>
    public class HyperlinkOpenURLData : IHyperlinkOpenURLData
    {
        public string Url { get; set; }

        /// <summary>
        /// 超链接数据唯一标识
        /// </summary>
        public string HyperlinkId { get; set; }
        /// <summary>
        /// The name always mirrors Url; assignments to it are discarded.
        /// </summary>
        public string HyperlinkName { get { return Url; } set { } }
        public string HyperlinkTipText { get; set; }

        /// <summary>
        /// 构造函数
        /// 因目前超链接都是直接复制的剪贴板，需要区分每个超链接数据唯一性，进行新建超链接数据的时候创建唯一id
        /// </summary>
        public HyperlinkOpenURLData()
        {
            HyperlinkId = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 克隆数据对象方法
        /// 目前超链接都是直接复制到剪贴板上，所以直接创建新的超链接数据对象
        /// 其他类型的话，可以通过clone进行数据的复制，浅/深复制随需求和类型而定
        /// </summary>
        /// <returns></returns>
        public IHyperlinkData Clone()
        {
            var clone = this.MemberwiseClone() as HyperlinkOpenURLData; //C#提供的简单浅表复制
            if ( clone != null )
            {
                // The shallow copy keeps Url but gets a new id, so the clone never equals its
                // source.
                clone.HyperlinkId = Guid.NewGuid().ToString();
                return clone;
            }
            return null;
        }

        /// <summary>
        /// 复写equals方法
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if ( obj == null )
            {
                return false;
            }
            if ( GetType() != obj.GetType() )
            {
                return false;
            }
            HyperlinkOpenURLData temp = obj as HyperlinkOpenURLData;
            return HyperlinkId == temp.HyperlinkId;
        }

        public override int GetHashCode()
        {
            return HyperlinkId != null ? HyperlinkId.GetHashCode() : 0;
        }
    }
}
