/*
 * Turns pointer events on the GameObject this component sits on into hyperlink calls. Awake makes
 * sure the main camera carries a PhysicsRaycaster, so the EventSystem can hit this object's
 * collider. Depending on invokeHyperlinkType, either a press or a full click then runs
 * InvokeHyperlinkByMouse. That method asks the business-layer GetHyperlinkDataByObjFunc for the
 * data bound to this GameObject and hands it to the HyperlinkModule singleton.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace PriviZo.Hyperlink.Events
{
    /// <summary>
    /// 超链接事件监听器
    /// </summary>
    public class HyperlinkListener : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
    {
        /// <summary>
        /// 调用超链接类型枚举
        /// </summary>
        public enum InvokeHyperlinkType
        {
            None = 0,
            /// <summary>
            /// 鼠标按下时触发
            /// </summary>
            MouseDown,

            /// <summary>
            /// 鼠标点击时触发
            /// </summary>
            MouseClick
        }

        /// <summary>
        /// 获取由业务层传过来的通过GameObject获取超链接数据的功能方法
        /// </summary>
        public Func<GameObject, IHyperlinkData> GetHyperlinkDataByObjFunc;

        /// <summary>
        /// With the default None, neither pointer handler does anything, so the listener stays
        /// inert until a mode is chosen.
        /// </summary>
        public InvokeHyperlinkType invokeHyperlinkType = InvokeHyperlinkType.None;

        /// <summary>
        /// The raycaster is added only when it is missing, so many listeners share the single one
        /// on the camera.
        /// </summary>
        void Awake()
        {
            // 保证主摄像机获取到PhysicsRaycaster，用来做点击事件
            if ( UnityEngine.Camera.main.gameObject.GetComponent<PhysicsRaycaster>() == null )
            {
                UnityEngine.Camera.main.gameObject.AddComponent<PhysicsRaycaster>();
            }
        }
        
        public void OnPointerDown(PointerEventData eventData)
        {
            if ( invokeHyperlinkType == InvokeHyperlinkType.MouseDown )
            {
                // 模式为鼠标按下时
                InvokeHyperlinkByMouse();
            }
        }

        // Required interface (used by EventSystem)
        public void OnPointerClick(PointerEventData eventData)
        {
            if (invokeHyperlinkType == InvokeHyperlinkType.MouseClick)
            {
                // 模式为鼠标点击时
                InvokeHyperlinkByMouse();
            }
        }

        /// <summary>
        /// 通过鼠标调用
        /// </summary>
        private void InvokeHyperlinkByMouse()
        {
            // 调用超链接
            if (GetHyperlinkDataByObjFunc != null)
            {
                // A null func or a null result ends the call silently and no link is run.
                var tmpHyperlinkData = GetHyperlinkDataByObjFunc(this.gameObject);
                if (tmpHyperlinkData != null)
                {
                    HyperlinkModule.Instance.InvokeHyperlink(tmpHyperlinkData);
                }
            }
        }
    }
}
