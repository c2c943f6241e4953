// Stand-in for NGUI 3's UIWidget: a coloured, sized, depth-sorted element drawn by its UIPanel.
using UnityEngine;

public class UIWidget : UIRect
{
    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mDepth = 0;

    /// <summary>The panel that draws this widget: the nearest UIPanel on it or above it.</summary>
    [System.NonSerialized] public UIPanel panel;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public int depth
    {
        get { return mDepth; }
        set
        {
            mDepth = value;
            if (panel != null)
            {
                panel.Refresh();
            }
        }
    }

    public int width
    {
        get { return mWidth; }
        set { mWidth = value; }
    }

    protected virtual void OnEnable()
    {
        FindPanel();
    }

    /// <summary>
    /// Widgets added with NGUITools.AddChild are enabled before they get their parent, so the
    /// panel is looked for again once they start.
    /// </summary>
    protected virtual void Start()
    {
        if (panel == null)
        {
            FindPanel();
        }
    }

    protected virtual void OnDisable()
    {
        if (panel != null)
        {
            panel.RemoveWidget(this);
        }
    }

    void FindPanel()
    {
        UIPanel p = UIPanel.Find(transform);
        if (p != null)
        {
            p.AddWidget(this);
        }
    }
}
