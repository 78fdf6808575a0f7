/*
 * Stands in for GUI.BeginScrollView with two nested GUI groups, drawing no scrollbars and handling
 * no input: the outer group clips to the view minus the sizes the given styles report, and the
 * inner one offsets the content by the scroll position, which comes back unchanged. Each Begin
 * must be paired with EndScrollView, which closes both groups.
 */
using UnityEngine;

//----------------------------------------------------------------------------------------------------
public static class GUIX
{
    // 가로, 세로 스크롤바의 크기를 구하는게 쉽지 않다
    // 유니티의 resources/gui_standard_skin.png 를 참조할 필요가 있다
    public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect contentRect, bool useHorizontal, bool useVertical, GUIStyle hStyle, GUIStyle vStyle)
    {
        Vector2 scrollbarOffset = new Vector2(hStyle.CalcSize(GUIContent.none).y, vStyle.CalcSize(GUIContent.none).x);

        Rect groupRect = position;

        if (useHorizontal)
        {
            groupRect.height -= scrollbarOffset.x;
        }
        if (useVertical)
        {
            groupRect.width -= scrollbarOffset.y;
        }

        GUI.BeginGroup(groupRect);

        // A positive scroll position moves content up; a negative one, as ChatPrinter produces
        // with few lines, pushes it down.
        contentRect.x = -scrollPosition.x;
        contentRect.y = -scrollPosition.y;

        // scrollView 에서도 contentRect 범위를 벗어나는 것은 출력하지 않는다.
        GUI.BeginGroup(contentRect);

        return scrollPosition;
    }


    public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect contentRect, bool useHorizontal, bool useVertical)
    {
        return BeginScrollView(position, scrollPosition, contentRect, useHorizontal, useVertical, GUI.skin.horizontalScrollbar, GUI.skin.verticalScrollbar);
    }

    public static void EndScrollView()
    {
        GUI.EndGroup();
        GUI.EndGroup();
    }
}
