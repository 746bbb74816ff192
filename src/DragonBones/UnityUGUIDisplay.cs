/*
 * Renders a mesh filled elsewhere through a UI CanvasRenderer, and the graphic only hands
 * sharedMesh over. OnPopulateMesh clears the generated vertices so Unity UI's own quad geometry is
 * never drawn. Rebuild sets the mesh at PreRender unless the renderer is culled. Update sets it
 * again every frame, so vertex changes made to sharedMesh show without a rebuild.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DragonBones
{
    [DisallowMultipleComponent, ExecuteInEditMode, RequireComponent(typeof(CanvasRenderer), typeof(RectTransform))]
    public class UnityUGUIDisplay : MaskableGraphic
    {
        [HideInInspector]
        public Mesh sharedMesh;

        public override Texture mainTexture
        {
            get
            {
                // With no texture assigned, the material's texture is used.
                return _texture == null ? material.mainTexture : _texture;
            }
        }

        private Texture _texture;

        public Texture texture
        {
            get
            {
                return _texture;
            }

            set
            {
                if (_texture == value)
                {
                    return;
                }
                _texture = value;
                SetMaterialDirty();
            }
        }


        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }

        public override void Rebuild(CanvasUpdate update)
        {
            base.Rebuild(update);
            if (canvasRenderer.cull)
            {
                return;
            }
            if (update == CanvasUpdate.PreRender)
            {
                canvasRenderer.SetMesh(sharedMesh);
            }
        }

        void Update()
        {
            canvasRenderer.SetMesh(sharedMesh);
        }
    }
}
