/*
 * Draws the XFrameManager's current FPS as boxed text in a chosen screen corner, in the editor as
 * well as in play mode. One style is built once and shared. Each frame, its font size, colour and
 * alignment are refreshed from the manager's settings. Nothing is drawn while no manager instance
 * exists.
 */
using UnityEngine;

namespace XFrameEffect
{
    [ExecuteInEditMode]
    public class XFrameFPSInfo : MonoBehaviour
    {
        /// <summary>
        /// Static, so every instance shares one style, created on the first OnGUI call that finds a
        /// manager.
        /// </summary>
        static private GUIStyle boxStyle;

        void OnGUI()
        {
            XFrameManager manager = XFrameManager.instance;
            if (manager == null)
            {
                return;
            }


            if (boxStyle == null)
            {
                boxStyle = new GUIStyle();
                boxStyle.normal.textColor = Color.yellow;
                boxStyle.fontStyle = FontStyle.Bold;
                boxStyle.wordWrap = false;
                boxStyle.richText = false;
            }

            // Font size scales to a 1080-pixel-tall reference: fpsFontSize 20 on a 720-high screen
            // gives 13.
            float scalePerScreen = Screen.height / 1080.0f;
            boxStyle.fontSize = (int)(manager.fpsFontSize * scalePerScreen);
            boxStyle.normal.textColor = manager.fpsColor;
            string fps = manager.currentFPS.ToString();
            // This measured text size offsets the right and bottom corners and becomes the box
            // size.
            Vector2 size = boxStyle.CalcSize(new GUIContent(fps));

            // get position
            Rect position;
            switch (manager.fpsLocation)
            {
                case XFRAME_FPS_LOCATION.TopLeftCorner:
                // Unknown location values fall back to the top-left corner.
                default:
                    position = new Rect(5, 5, 10, 10);
                    boxStyle.alignment = TextAnchor.MiddleLeft;
                    break;
                case XFRAME_FPS_LOCATION.TopRightCorner:
                    position = new Rect(Screen.width - size.x - 5, 5, 50, 30);
                    boxStyle.alignment = TextAnchor.MiddleRight;
                    break;
                case XFRAME_FPS_LOCATION.BottomLeftCorner:
                    position = new Rect(5, Screen.height - size.y - 5, 50, 30);
                    boxStyle.alignment = TextAnchor.MiddleLeft;
                    break;
                case XFRAME_FPS_LOCATION.BottomRightCorner:
                    position = new Rect(Screen.width - size.x - 5, Screen.height - size.y - 5, 50, 30);
                    boxStyle.alignment = TextAnchor.MiddleRight;
                    break;
            }
            // Replaces the width and height set in each case, so only x and y from the switch are
            // kept.
            position.size = size;

            GUI.Box(position, fps, boxStyle);
        }
    }
}
