// Part of the stand-in for Unity: the UI types (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events),
// without layout or rendering.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class CanvasRenderer : Component
    {
        Mesh m_Mesh;

        public bool cull { get; set; }

        public void SetMesh(Mesh mesh)
        {
            m_Mesh = mesh;
        }

        public Mesh GetMesh()
        {
            return m_Mesh;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }

    public class EventSystem : UIBehaviour
    {
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }

        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
    }

    public struct RaycastResult
    {
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public enum CanvasUpdate
    {
        Prelayout = 0,
        Layout = 1,
        PostLayout = 2,
        PreRender = 3,
        LatePreRender = 4,
        MaxUpdateValue = 5
    }

    public class VertexHelper
    {
        public void Clear()
        {
        }
    }

    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        static Material s_DefaultMaterial;

        [SerializeField] Color m_Color = Color.white;
        [SerializeField] Material m_Material;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public virtual Material material
        {
            get { return m_Material != null ? m_Material : s_DefaultMaterial ??= new Material(); }
            set { m_Material = value; }
        }

        public virtual Texture mainTexture
        {
            // Unity's Graphic gives a shared white texture here, so code that reads the texture's
            // size gets a null reference in this stub.
            get { return null; }
        }

        public CanvasRenderer canvasRenderer
        {
            get { return GetComponent<CanvasRenderer>(); }
        }

        public virtual void SetMaterialDirty()
        {
        }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }

        /// <summary>
        /// Empty in this stub. Unity's Graphic returns early when the canvas renderer culls, and at
        /// PreRender it updates dirty geometry and material. Only subclasses that override this
        /// method do anything here.
        /// </summary>
        public virtual void Rebuild(CanvasUpdate update)
        {
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        [SerializeField] int m_FontSize = 14;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; }
        }
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        // Sprites have no size here, so the native size leaves the rect as it is.
        public virtual void SetNativeSize()
        {
        }
    }

    public class Selectable : UIBehaviour
    {
        [SerializeField] bool m_Interactable = true;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        // Listeners are added at run time, so Instantiate does not copy them.
        readonly ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
        }
    }

    public class Scrollbar : Selectable
    {
        [SerializeField] float m_Size = 0.2f;

        public float size
        {
            get { return m_Size; }
            set { m_Size = value < 0f ? 0f : value > 1f ? 1f : value; }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        [SerializeField] bool m_Vertical = true;

        public bool vertical
        {
            get { return m_Vertical; }
            set { m_Vertical = value; }
        }
    }

    public class GraphicRaycaster : UIBehaviour
    {
        // With no layout nothing is ever under the pointer.
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
        }
    }
}
