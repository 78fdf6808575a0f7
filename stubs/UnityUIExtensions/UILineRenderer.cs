// Stand-in for Unity UI Extensions' UILineRenderer (UnityEngine.UI.Extensions): a graphic that keeps the points of its
// line and its uv rect; like every graphic of the engine stand-in, it draws nothing.
namespace UnityEngine.UI.Extensions
{
    public class UILineRenderer : MaskableGraphic
    {
        Vector2[] m_points = new Vector2[0];

        public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public Vector2[] Points
        {
            get { return m_points; }
            set
            {
                if (m_points == value)
                    return;
                m_points = value;
                SetVerticesDirty();
            }
        }
    }
}
