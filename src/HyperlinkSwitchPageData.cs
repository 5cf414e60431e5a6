/*
 * Data for a link that jumps to another slide. SwitchPageType picks the kind of target, and
 * PageIndex is the zero-based slide used when a specific slide is chosen. HyperlinkName builds a
 * display name from these on first read and caches it. Ids, cloning and equality follow the same
 * Guid scheme as the other data classes: a fresh id per instance and per clone, and equality by id
 * alone.
 */
using System;

namespace PriviZo.Hyperlink
{
    /// <summary>
    /// 切换页面 超链接数据
    /// </summary>
    public class HyperlinkSwitchPageData : IHyperlinkSwitchPageData
    {
        /// <summary>
        /// 跳转页面类型
        /// </summary>
        public HyperlinkSwitchPageType SwitchPageType { get; set; }

        /// <summary>
        /// 跳转页面ID
        /// </summary>
        public int PageId { get; set; }

        /// <summary>
        /// 跳转页面下标
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 超链接数据唯一标识
        /// </summary>
        public string HyperlinkId { get; set; }

        /// <summary>
        /// Cache behind HyperlinkName; empty means the name has not been computed yet.
        /// </summary>
        private string name = string.Empty;
        public string HyperlinkName
        {
            get
            {
                // The name is built only while the cache is empty, so later changes to
                // SwitchPageType or PageIndex do not update it unless the name is first set to
                // null or empty. The None type leaves it empty, so it is rebuilt on every read.
                if ( string.IsNullOrEmpty(name) )
                {
                    switch ( SwitchPageType )
                    {
                        case HyperlinkSwitchPageType.SwitchFirstPage:
                            name = "第一张幻灯片";
                            break;
                        case HyperlinkSwitchPageType.SwitchLastPage:
                            name = "最后一张幻灯片";
                            break;
                        case HyperlinkSwitchPageType.SwitchNextPage:
                            name = "下一张幻灯片";
                            break;
                        case HyperlinkSwitchPageType.SwitchPreviousPage:
                            name = "上一张幻灯片";
                            break;
                        case HyperlinkSwitchPageType.SwitchTitlePage:
                            // PageIndex is zero-based while the displayed number is one-based, so
                            // PageIndex 4 shows slide number 5.
                            name = string.Format("幻灯片{0}", PageIndex + 1);
                            break;
                        default:
                            break;
                    }
                }

                return name;
            }
            set
            {
                name = value;
            }
        }
        public string HyperlinkTipText { get; set; }


        public HyperlinkSwitchPageData()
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
            // The shallow copy also carries the cached name, and the replaced id makes the clone a
            // distinct link.
            var clone = this.MemberwiseClone() as HyperlinkSwitchPageData; //C#提供的简单浅表复制
            if ( clone != null )
            {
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
            HyperlinkSwitchPageData temp = obj as HyperlinkSwitchPageData;
            return HyperlinkId == temp.HyperlinkId;
        }

        public override int GetHashCode()
        {
            return HyperlinkId != null ? HyperlinkId.GetHashCode() : 0;
        }
    }
}
