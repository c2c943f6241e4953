// Stand-in for NGUI 3's UIPanel: collects the widgets below it and draws them in depth order.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    /// <summary>The widgets this panel draws, kept in depth order by Update.</summary>
    public List<UIWidget> widgets = new List<UIWidget>();

    [SerializeField] int mDepth = 0;
    [SerializeField] float mAlpha = 1f;
    bool mRebuild = false;

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    /// <summary>The nearest panel on trans or above it, or null.</summary>
    public static UIPanel Find(Transform trans)
    {
        while (trans != null)
        {
            UIPanel p = trans.GetComponent<UIPanel>();
            if (p != null)
            {
                return p;
            }
            trans = trans.parent;
        }
        return null;
    }

    /// <summary>Takes the widget over from the panel that drew it before.</summary>
    public void AddWidget(UIWidget w)
    {
        if (w.panel != null && w.panel != this)
        {
            w.panel.RemoveWidget(w);
        }
        if (!widgets.Contains(w))
        {
            widgets.Add(w);
        }
        w.panel = this;
        mRebuild = true;
    }

    public void RemoveWidget(UIWidget w)
    {
        if (widgets.Remove(w))
        {
            mRebuild = true;
        }
        if (w.panel == this)
        {
            w.panel = null;
        }
    }

    /// <summary>Marks the panel to be rebuilt on its next Update.</summary>
    public void Refresh()
    {
        mRebuild = true;
    }

    public void Update()
    {
        if (mRebuild)
        {
            mRebuild = false;
            widgets.Sort((a, b) => a.depth.CompareTo(b.depth));
        }
    }
}
