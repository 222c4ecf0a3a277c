// Stand-in for TextMeshPro's text components (TMP_Text, TextMeshProUGUI) and their text info
// (TMP_TextInfo, TMP_LinkInfo, TMP_TextUtilities). Nothing is drawn: sizes and link areas come from a
// plain monospaced layout inside the RectTransform's rect (narrow glyphs 0.5 em, CJK 1 em, lines 1.2 em),
// so they are estimates in canvas units, not measured pixels.
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public struct TMP_LinkInfo
    {
        public int linkTextfirstCharacterIndex;
        public int linkTextLength;
        internal string linkId;
        // Areas of the link's text in the text's local space: x0, y0, x1, y1 per line.
        internal List<float[]> areas;

        public string GetLinkID()
        {
            return linkId ?? string.Empty;
        }
    }

    public class TMP_TextInfo
    {
        public int linkCount;
        public TMP_LinkInfo[] linkInfo = new TMP_LinkInfo[0];
    }

    public abstract class TMP_Text : MaskableGraphic
    {
        private const float NarrowAdvance = 0.5f;
        private const float WideAdvance = 1f;
        private const float LineHeight = 1.2f;

        protected string m_text = string.Empty;
        private TMP_TextInfo _textInfo;

        public virtual string text
        {
            get => m_text;
            set => m_text = value ?? string.Empty;
        }

        public float fontSize { get; set; } = 36f;

        /// <summary>
        /// Each read reruns the parse and layout and rebuilds linkInfo, unlike TextMeshPro, whose
        /// textInfo holds what its last mesh generation produced.
        /// </summary>
        public TMP_TextInfo textInfo
        {
            get
            {
                ForceMeshUpdate();
                return _textInfo;
            }
        }

        // Height of the lines when wrapped at the rect's width.
        public float preferredHeight
        {
            get
            {
                Layout(Parse(out _), out int lineCount);
                return lineCount * fontSize * LineHeight;
            }
        }

        /// <summary>
        /// No mesh is built here; only linkInfo is recomputed.
        /// </summary>
        public void ForceMeshUpdate()
        {
            _textInfo ??= new TMP_TextInfo();
            string parsed = Parse(out var links);
            var positions = Layout(parsed, out _);
            for (int i = 0; i < links.Count; i++)
            {
                var link = links[i];
                link.areas = new List<float[]>();
                for (int c = link.linkTextfirstCharacterIndex; c < link.linkTextfirstCharacterIndex + link.linkTextLength; c++)
                {
                    var p = positions[c];
                    if (parsed[c] == '\n')
                    {
                        continue;
                    }
                    var last = link.areas.Count > 0 ? link.areas[link.areas.Count - 1] : null;
                    if (last != null && last[1] == p[1])
                    {
                        last[2] = p[0] + Advance(parsed[c]);
                    }
                    else
                    {
                        link.areas.Add(new[] { p[0], p[1], p[0] + Advance(parsed[c]), p[1] + fontSize * LineHeight });
                    }
                }
                links[i] = link;
            }
            _textInfo.linkCount = links.Count;
            _textInfo.linkInfo = links.ToArray();
        }

        internal bool LocalPointInLink(int linkIndex, Vector2 local)
        {
            var areas = _textInfo?.linkInfo[linkIndex].areas;
            if (areas == null)
            {
                return false;
            }
            foreach (var a in areas)
            {
                if (local.x >= a[0] && local.x <= a[2] && local.y >= a[1] && local.y <= a[3])
                {
                    return true;
                }
            }
            return false;
        }

        private float Advance(char c)
        {
            // Width comes from the code point, not from font metrics: characters from U+2E80 up
            // count as 1 em, except the halfwidth forms U+FF61 to U+FFDC, so at size 36 'A'
            // advances 18 and a CJK ideograph advances 36.
            bool wide = c >= '\u2E80' && !(c >= '\uFF61' && c <= '\uFFDC');
            return fontSize * (wide ? WideAdvance : NarrowAdvance);
        }

        // Lower-left corner of each character in the rect's local space, lines from the rect's top down.
        private List<float[]> Layout(string parsed, out int lineCount)
        {
            float left = 0f, top = 0f, width = 0f;
            var rt = rectTransform;
            if (rt != null)
            {
                Rect r = rt.rect;
                left = r.position.x;
                top = r.position.y + r.size.y;
                width = r.size.x;
            }
            float lineHeight = fontSize * LineHeight;
            var positions = new List<float[]>(parsed.Length);
            float x = 0f;
            int line = 0;
            foreach (char c in parsed)
            {
                float advance = c == '\n' ? 0f : Advance(c);
                // Wraps before whichever character would pass the rect's width, not at word breaks
                // as TextMeshPro does; a line's first character never wraps, so a glyph wider than
                // the rect sits alone on its line.
                if (width > 0f && x > 0f && x + advance > width)
                {
                    line++;
                    x = 0f;
                }
                positions.Add(new[] { left + x, top - (line + 1) * lineHeight });
                if (c == '\n')
                {
                    line++;
                    x = 0f;
                }
                else
                {
                    x += advance;
                }
            }
            lineCount = line + 1;
            return positions;
        }

        // The displayed characters (rich text tags removed) and the links they hold.
        private string Parse(out List<TMP_LinkInfo> links)
        {
            links = new List<TMP_LinkInfo>();
            var sb = new StringBuilder();
            string s = m_text ?? string.Empty;
            int openLink = -1;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                int close = c == '<' ? s.IndexOf('>', i + 1) : -1;
                // Only link and br tags take effect; style tags such as b or color are dropped
                // without effect, where TextMeshPro applies them.
                if (close < 0 || close == i + 1 || !(char.IsLetter(s[i + 1]) || s[i + 1] == '/' || s[i + 1] == '#'))
                {
                    sb.Append(c);
                    continue;
                }
                string tag = s.Substring(i + 1, close - i - 1);
                string lower = tag.ToLowerInvariant();
                if (lower.StartsWith("link="))
                {
                    string value = tag.Substring(5);
                    string id = value.Trim('"', '\'');
                    openLink = links.Count;
                    links.Add(new TMP_LinkInfo
                    {
                        linkId = id,
                        linkTextfirstCharacterIndex = sb.Length
                    });
                }
                else if (lower == "/link" && openLink >= 0)
                {
                    var link = links[openLink];
                    link.linkTextLength = sb.Length - link.linkTextfirstCharacterIndex;
                    links[openLink] = link;
                    openLink = -1;
                }
                else if (lower == "br")
                {
                    sb.Append('\n');
                }
                i = close;
            }
            if (openLink >= 0)
            {
                var link = links[openLink];
                link.linkTextLength = sb.Length - link.linkTextfirstCharacterIndex;
                links[openLink] = link;
            }
            return sb.ToString();
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public static class TMP_TextUtilities
    {
        // Index of the link whose laid-out area contains the screen point, or -1.
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera)
        {
            if (text == null || text.rectTransform == null)
            {
                return -1;
            }
            var info = text.textInfo;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(text.rectTransform, new Vector2(position.x, position.y), camera, out Vector2 local))
            {
                return -1;
            }
            for (int i = 0; i < info.linkCount; i++)
            {
                if (text.LocalPointInLink(i, local))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
