// Stand-in for FingersGestures' GestureRecognizer and GestureTouch: only named as types by
// src/DigitalRubyShared/CommonUtils (delegate signatures).
namespace DigitalRubyShared
{
    public abstract class GestureRecognizer
    {
    }

    public struct GestureTouch
    {
    }
}
