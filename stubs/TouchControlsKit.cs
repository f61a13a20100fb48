// Stand-in for Touch Controls Kit (TouchControlsKit): the on-screen joystick, touchpads and buttons.
// The host sets the axes a finger on the joystick would give.
using System.Collections.Generic;
using UnityEngine;

namespace TouchControlsKit
{
    public enum EAxisType { Horizontal, Vertical }

    public static class TCKInput
    {
        static readonly Dictionary<string, Vector2> axes = new Dictionary<string, Vector2>();

        // Set by the host.
        public static void SetAxis(string controllerName, float horizontal, float vertical)
        {
            axes[controllerName] = new Vector2(horizontal, vertical);
        }

        public static float GetAxis(string controllerName, EAxisType axisType)
        {
            Vector2 axis;
            if (!axes.TryGetValue(controllerName, out axis)) return 0;
            return axisType == EAxisType.Horizontal ? axis.x : axis.y;
        }
    }

    public class TCKTouchpad : MonoBehaviour
    {
        public bool isActive = true;
    }

    public class TCKButton : MonoBehaviour
    {
        public Color normalColor = Color.white;
    }
}
