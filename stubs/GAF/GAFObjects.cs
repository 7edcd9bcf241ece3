// Stand-in for the GAF runtime's object managers: they build the clip's objects (normal or baked) and clear them.
using System.Collections.Generic;
using UnityEngine;
using GAF.Objects;
using GAFInternal.Assets;
using GAFInternal.Core;

namespace GAFInternal.Objects
{
    public abstract class GAFObjectsManagerBase : MonoBehaviour
    {
        // The object's own (empty) renderer, added on first use.
        internal static Renderer RendererOf(Component c)
        {
            Renderer r = c.GetComponent<Renderer>();
            return r != null ? r : c.gameObject.AddComponent<MeshRenderer>();
        }

        internal GAFAnimationAssetInternal asset;
        public Renderer cachedRenderer { get { return RendererOf(this); } }

        public virtual void reload()
        {
            deepClear();
            for (int i = 0; i < asset.objectsCount; i++) createObject(name + "_obj" + i);
        }

        public abstract void deepClear();
        protected abstract void createObject(string objectName);
    }

    public class GAFObjectsManagerInternal<T> : GAFObjectsManagerBase where T : GAFObjectInternal
    {
        protected List<T> m_Objects = new List<T>();

        protected override void createObject(string objectName)
        {
            var go = new GameObject(objectName);
            go.transform.parent = transform;
            var obj = go.AddComponent<T>();
            m_Objects.Add(obj);
            obj.reload();
        }

        public override void deepClear()
        {
            foreach (var obj in m_Objects)
                if (obj != null) Destroy(obj.gameObject);
            m_Objects.Clear();
        }
    }

    public class GAFBakedObjectsManagerInternal<T> : GAFObjectsManagerBase where T : GAFBakedObject, new()
    {
        protected List<T> m_BakedObjects = new List<T>();

        protected override void createObject(string objectName)
        {
            var obj = new T();
            obj.addController(transform, objectName);
            m_BakedObjects.Add(obj);
        }

        // Controllers are removed by the derived manager before this runs.
        public override void deepClear()
        {
            m_BakedObjects.Clear();
        }
    }

    // One animation object with its own (empty) renderer.
    public class GAFObjectInternal : MonoBehaviour
    {
        public Renderer cachedRenderer { get { return GAFObjectsManagerBase.RendererOf(this); } }

        public virtual void reload()
        {
            cachedRenderer.enabled = true;
        }
    }
}

namespace GAFInternal.Core
{
    // An object drawn by its manager's mesh; a child with a GAFBakedObjectController makes it touchable.
    public class GAFBakedObject
    {
        GAFBakedObjectController m_Controller;

        internal void addController(Transform parent, string objectName)
        {
            var go = new GameObject(objectName);
            go.transform.parent = parent;
            m_Controller = go.AddComponent<GAFBakedObjectController>();
            m_Controller.init(this);
            m_Controller.updateToState(new Mesh(), null);
        }

        public void removeController()
        {
            if (m_Controller != null) Object.Destroy(m_Controller.gameObject);
            m_Controller = null;
        }
    }
}
