/*
 * Splits text into pages that each fit a box of a given size. The parameters become a native
 * renderer handle, native text utilities return one end index per page, and the source text is cut
 * at those indexes. With markup, the indexes count only visible characters. Tags are copied
 * through and tracked in an open-tag stack, closed at the end of each page and reopened at the
 * start of the next, so each page carries its own tag pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Internal
{
    /// <summary>
    /// Split text to some pages
    /// </summary>
    public static class TextPageUtil
    {
        /// <summary>
        /// Get text of every page in order.
        /// </summary>
        /// <param name="text">content</param>
        /// <param name="fontSize">Unit is pixel, do not set any font size caculating logic in this method</param>
        /// <param name="width">width of text area</param>
        /// <param name="height">height of text area</param>
        /// <param name="enableMarkup">Default value on native implement, HtmlMarkup, MarkupProcessingEnabled, MarkupEnabled</param>
        /// <param name="lineHeight">Set minimal line height</param>
        /// <param name="horizonAlignment">Default value on native implement, HorizontalAlignment</param>
        /// <param name="verticalAlignment">Default value on native implement, VerticalAlignment</param>
        /// <param name="fontFamily">Default value on native implement, FontFamily</param>
        /// <param name="textPadding">If you want reserve some space at edge, set values. Unit is pixel</param>
        /// <returns>The text of every page orderly</returns>
        public static IList<string> GetPages(string text, float fontSize, float width, float height,
            bool? enableMarkup = null,
            float? lineHeight = null,
            TextAlignment? horizonAlignment = null,
            TextAlignment? verticalAlignment = null,
            string fontFamily = null,
            Thickness? textPadding = null)
        {
            // Null optional arguments stay null, so ToHandle leaves the matching native settings
            // unset.
            var data = new MultiPageData(text, fontSize, width, height)
            {
                IsMarkupEnabled = enableMarkup,
                LineHeight = lineHeight,
                HorizontalAlignment = horizonAlignment,
                VerticalAlignment = verticalAlignment,
                FontFamily = fontFamily,
                Padding = textPadding,
            };
            return GetPages(data);
        }

        /// <summary>
        /// Get text of every page in order.
        /// </summary>
        /// <param name="param">external parameters</param>
        /// <returns>The text of every page orderly</returns>
        public static IList<string> GetPages(MultiPageData param)
        {
            // Both native handles are disposed when their blocks end, after the indexes have been
            // copied into a managed list.
            using (var handle = param.ToHandle())
            {
                using (var indexListHandle = NativeHandleExtensions.CheckException(Interop.TextUtils.GetLastCharacterIndex(handle)))
                {
                    List<int> indexList = new List<int>();
                    var count = (int)Interop.Property.ArrayCount(indexListHandle);
                    for (int i = 0; i < count; i++)
                    {
                        using var propertyValueHandle = indexListHandle.GetAt(i);
                        indexList.Add(propertyValueHandle.ToInt());
                    }
                    // A null IsMarkupEnabled takes the plain-text path, because ?? binds tighter
                    // than the conditional operator.
                    return param.IsMarkupEnabled ?? false ? HandleHtmlText(param.Text, indexList) : HandlePlainText(param.Text, indexList);
                }
            }
        }

        /// <summary>
        /// Each index ends one page and starts the next: for "abcdef" with indexes [3, 6] the pages
        /// are "abc" and "def". An empty index list gives no pages.
        /// </summary>
        private static IList<string> HandlePlainText(string text, IList<int> stopIndexes)
        {
            int start = 0;
            List<string> result = new List<string>();
            foreach (var index in stopIndexes)
            {
                result.Add(text.Substring(start, index - start));
                start = index;
            }
            return result;
        }

        /// <summary>
        /// start walks the raw text including tags, while preEnd holds the previous index, so index
        /// - preEnd is the number of visible characters this page needs. For
        /// "&lt;b&gt;abcd&lt;/b&gt;" with indexes [2, 4], page one copies "&lt;b&gt;", "a" and "b",
        /// then appends "&lt;/b&gt;", giving "&lt;b&gt;ab&lt;/b&gt;". Page two reopens "&lt;b&gt;",
        /// copies "c" and "d", consumes the trailing "&lt;/b&gt;" and gives
        /// "&lt;b&gt;cd&lt;/b&gt;".
        /// </summary>
        private static IList<string> HandleHtmlText(string text, IList<int> stopIndexes)
        {
            int start = 0;
            int preEnd = 0;
            var raw = text.ToCharArray();
            var total = raw.Length;
            List<TagData> opens = new List<TagData>();
            List<string> pages = new List<string>();
            foreach (var index in stopIndexes)
            {
                var end = index - preEnd;
                var sb = new StringBuilder();

                // Tags still open from earlier pages are reopened first, with their attributes, in
                // their original order.
                HandleOpenTags(sb, opens);
                while (end > 0)
                {
                    // Tags do not count toward end; they are copied into the page and pushed onto
                    // or popped from opens.
                    if (raw[start] == '<')
                    {
                        ResolveTag(raw, total, sb, ref start, out string tagName, out string attrs, out bool isClose);
                        TagData tag = new()
                        {
                            TagName = tagName,
                            Attrs = attrs,
                            IsClose = isClose
                        };
                        if (isClose)
                        {
                            PopTag(opens, tagName);
                        }
                        else
                        {
                            opens.Add(tag);
                        }
                    }
                    else
                    {
                        sb.Append(raw[start]);
                        start++;
                        end--;
                    }
                }
                // Close tags right after the page's last character belong to this page.
                while (start + 1 < total && raw[start] == '<' && raw[start + 1] == '/')
                {
                    // Consuming these here keeps them off the next page and stops a tag that is
                    // already closed from being reopened there.
                    ResolveTag(raw, total, sb, ref start, out string closeName, out _, out _);
                    PopTag(opens, closeName);
                }
                // Every tag still on the stack is closed, innermost first, and stays on the stack
                // so the next page reopens it.
                HandleCloseTags(sb, opens);
                pages.Add(sb.ToString());
                preEnd = index;
            }
            // Characters left after the last index, such as trailing tags, are appended to the
            // final page.
            if (total - start > 0)
            {
                var otherString = new string(raw, start, total - start);
                pages[pages.Count - 1] += otherString;
            }
            return pages;
        }

        private struct TagData
        {
            public string TagName;
            public string Attrs;
            public bool IsClose;
        }

        /// <summary>
        /// Removes entries from the top down to and including the nearest tag with this name, so
        /// tags opened inside it are dropped too: with [b, i], a close of b leaves the stack empty.
        /// If no entry matches, the whole stack is cleared.
        /// </summary>
        private static void PopTag(IList<TagData> opend, string tagName)
        {
            for (int i = opend.Count - 1; i >= 0; i--)
            {
                var tag = opend[i];
                opend.RemoveAt(i);
                if (tag.TagName == tagName)
                {
                    return;
                }
            }
        }

        private static void HandleOpenTags(StringBuilder sb, IList<TagData> tags)
        {
            foreach (var tag in tags)
            {
                sb.Append($"<{tag.TagName}");
                if (tag.Attrs.Length > 0)
                {
                    sb.Append($" {tag.Attrs}");
                }
                sb.Append('>');
            }
        }

        /// <summary>
        /// Reverse walks the stack from its top, so the innermost tag is closed first.
        /// </summary>
        private static void HandleCloseTags(StringBuilder sb, IList<TagData> tags)
        {
            foreach (var tag in tags.Reverse())
            {
                sb.Append($"</{tag.TagName}>");
            }
        }

        /// <summary>
        /// Copies one tag unchanged into sb and leaves current just after its '&gt;', or at total
        /// if there is none. status 0 reads the first character after '&lt;', where '/' marks a
        /// closing tag; status 1 collects the name up to the first space; status 2 collects the
        /// rest as attributes. For &lt;font color='red'&gt;, the name is font and the attributes
        /// are color='red'.
        /// </summary>
        private static void ResolveTag(char[] raw, int total,
            StringBuilder sb, ref int current,
            out string tag, out string attr,
            out bool isClose)
        {
            StringBuilder tagSb = new StringBuilder();
            StringBuilder attrSb = new StringBuilder();
            isClose = false;

            sb.Append(raw[current++]);
            int status = 0;
            while (current < total && raw[current] != '>')
            {
                if (status == 0)
                {
                    if (raw[current] == '/')
                    {
                        isClose = true;
                        status = 1;
                    }
                    else
                    {
                        tagSb.Append(raw[current]);
                        status = 1;
                    }
                }
                else if (status == 1)
                {
                    if (raw[current] == ' ')
                    {
                        status = 2;
                    }
                    else
                    {
                        tagSb.Append(raw[current]);
                    }
                }
                else if (status == 2)
                {
                    attrSb.Append(raw[current]);
                }

                sb.Append(raw[current]);
                current++;
            }
            if (current < total)
            {
                sb.Append(raw[current++]);
            }
            tag = tagSb.ToString();
            attr = attrSb.ToString();
        }
    }
}
