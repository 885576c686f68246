// Stand-in for the native renderer: exports of the text controls (TextLabel, TextField, TextEditor), text
// paging (RendererParameters, TextUtils) and FontClient. Text controls are actors holding the text keys of
// keys.h (PText); typed keys edit a focused field or editor at its cursor, through its input filter (input.cpp).
// Here: the cursor position and alignments (as names) read back, the text fit size, the text as shown (markup
// removed, elided to the size) with the placeholder and decorations for the dump, anchors raised on a tap, a tap
// focusing an input, selection, and page splitting. Sizes follow the plain approximation of scene.cpp
// (a character is 0.55 x pixel size wide, a line 1.25 x pixel size high).
#include "core.h"
#include <algorithm>
#include <cmath>
#include <sys/stat.h>

#define P(name) CSharp_Dali_##name

static const int kFitted = -110;  // private property: the last text fit size reported

// ---- Text as laid out -------------------------------------------------------------------------------------
struct Anchor { int from, to; std::string href; };
static std::vector<std::string> split_chars(const std::string& s) {  // UTF-8 characters
  std::vector<std::string> r;
  for (unsigned char ch : s) {
    if ((ch & 0xC0) != 0x80 || r.empty()) r.emplace_back();
    r.back() += (char)ch;
  }
  return r;
}
static std::string attr(const std::string& tag, const std::string& name) {  // value of name='...' in a tag
  size_t i = tag.find(name + "=");
  if (i == std::string::npos) return "";
  i += name.size() + 1;
  char q = i < tag.size() && (tag[i] == '\'' || tag[i] == '"') ? tag[i++] : ' ';
  size_t e = tag.find(q, i);
  return tag.substr(i, e == std::string::npos ? std::string::npos : e - i);
}
// The characters of the text without markup tags (when markup is on), and the anchors (<a href>) over them.
static std::vector<std::string> plain(const std::string& t, bool markup, std::vector<Anchor>* anchors) {
  if (!markup) return split_chars(t);
  std::string out;
  int n = 0;
  for (size_t i = 0; i < t.size();) {
    if (t[i] == '<') {
      size_t e = std::min(t.find('>', i), t.size() - 1);
      std::string tag = t.substr(i + 1, e - i - 1);
      if (anchors && tag.compare(0, 2, "a ") == 0) anchors->push_back({n, n, attr(tag, "href")});
      else if (anchors && tag == "/a" && !anchors->empty()) anchors->back().to = n;
      i = e + 1;
      continue;
    }
    if (((unsigned char)t[i] & 0xC0) != 0x80) n++;
    out += t[i++];
  }
  return split_chars(out);
}
static std::vector<std::string> chars_of(Actor* a, std::vector<Anchor>* anchors = nullptr) {
  return plain(prop(a, tk(a, PText::TEXT)).s, prop(a, tk(a, PText::EnableMarkup)).b(), anchors);
}
static float px_of(Actor* a) {
  float px = prop(a, tk(a, PText::PixelSize)).num(), scale = prop(a, tk(a, PText::FontSizeScale)).num();
  return (px > 0 ? px : 20) * (scale > 0 ? scale : 1);
}
struct Line { int start, len; };
// Lines at `perLine` characters: broken at newlines, and wrapped when `wrap`.
static std::vector<Line> lines_of(const std::vector<std::string>& cs, int perLine, bool wrap) {
  std::vector<Line> r(1, Line{0, 0});
  for (int i = 0; i < (int)cs.size(); i++) {
    if (cs[i] == "\n") { r.push_back({i + 1, 0}); continue; }
    if (wrap && r.back().len >= perLine) r.push_back({i, 0});
    r.back().len++;
  }
  return r;
}
static bool wraps(Actor* a) { return a->type == "TextEditor" || prop(a, tk(a, PText::MultiLine)).b(); }
static std::string join(const std::vector<std::string>& cs, int from, int n) {
  std::string s;
  for (int i = from; i < from + n && i < (int)cs.size(); i++) s += cs[i];
  return s;
}

// The text as drawn: markup removed; a label's text that does not fit its size is elided where its ellipsis
// position says (END, START, MIDDLE), cut (ellipsis off) or left whole while it scrolls (ellipsis mode 1).
std::string shown_text(Actor* a) {
  auto cs = chars_of(a);
  std::string all = join(cs, 0, (int)cs.size());
  Vec s = size_of(a);
  float px = px_of(a);
  if (a->type != "TextLabel" || s.v[0] <= 0 || s.v[1] <= 0 || prop(a, tk(a, PText::EllipsisMode)).i() == 1) return all;
  int perLine = std::max(1, (int)(s.v[0] / (px * 0.55f))), maxLines = std::max(1, (int)(s.v[1] / (px * 1.25f)));
  auto lines = lines_of(cs, perLine, wraps(a));
  bool ellipsis = prop(a, tk(a, PText::ELLIPSIS)).b();
  int where = prop(a, tk(a, PText::EllipsisPosition)).i();
  std::string out;
  bool cut = (int)lines.size() > maxLines;
  for (int i = 0; i < (int)lines.size() && i < maxLines; i++) {
    Line l = lines[i];
    bool last = i == maxLines - 1 && cut;
    if (i) out += "\n";
    if (l.len <= perLine && !last) { out += join(cs, l.start, l.len); continue; }
    int keep = std::min(l.len, perLine - (ellipsis ? 1 : 0));
    if (!ellipsis) out += join(cs, l.start, keep);
    else if (where == 1 && !last) out += "\u2026" + join(cs, l.start + l.len - keep, keep);
    else if (where == 2 && !last) out += join(cs, l.start, (keep + 1) / 2) + "\u2026" + join(cs, l.start + l.len - keep / 2, keep / 2);
    else out += join(cs, l.start, keep) + "\u2026";
  }
  return out;
}

// What the dump adds to a text control's line: the placeholder shown while an input is empty (a focused field
// shows its focused one), and the decorations that are on.
std::string text_extras(Actor* a) {
  std::string r, on;
  if (a->type != "TextLabel" && prop(a, tk(a, PText::TEXT)).s.empty()) {
    bool focus = a->type == "TextField" && focused() == a;
    std::string p = prop(a, tk(a, focus ? PText::PlaceholderTextFocused : PText::PlaceholderText)).s;
    if (!p.empty()) r = " placeholder=\"" + p + "\"";
  }
  static const std::pair<int, const char*> decor[] = {{PText::UNDERLINE, "underline"}, {PText::SHADOW, "shadow"},
                                                      {PText::OUTLINE, "outline"}, {PText::Strikethrough, "strikethrough"}};
  for (auto& d : decor) {
    Value v = prop(a, tk(a, d.first));
    Value* enable = v.m ? v.m->find(std::string("enable")) : nullptr;
    if (v.m && !v.m->items.empty() && (!enable || enable->b())) on += std::string(on.empty() ? "" : ",") + d.second;
  }
  return on.empty() ? r : r + " decorations=" + on;
}

// Text fit: the largest size from maxSize down by stepSize at which the text fits the control (else minSize).
static Map* fit_map(Actor* a) {  // the TextFit map when it is enabled
  auto it = a->props.find(tk(a, PText::TextFit));
  Value* on = it != a->props.end() && it->second.m ? it->second.m->find(std::string("enable")) : nullptr;
  return on && on->b() ? it->second.m.get() : nullptr;
}
static float fitted(Actor* a, Map& m) {
  auto num = [&](const char* k, float d) { Value* v = m.find(std::string(k)); return v ? v->num() : d; };
  float lo = num("minSize", 10), hi = num("maxSize", 100), step = std::max(num("stepSize", 1), 0.1f);
  Vec s = size_of(a);
  auto lines = lines_of(chars_of(a), 1, false);
  int longest = 0;
  for (auto& l : lines) longest = std::max(longest, l.len);
  for (float f = hi; f >= lo; f -= step)
    if (longest * f * 0.55f <= s.v[0] && lines.size() * f * 1.25f <= s.v[1]) return f;
  return lo;
}

// Values the text controls derive when read (called by prop()): alignments as names, the fitted size.
bool text_get(Actor* a, int idx, Value& out) {
  static const char* h[] = {"BEGIN", "CENTER", "END"};
  static const char* v[] = {"TOP", "CENTER", "BOTTOM"};
  bool hor = idx == tk(a, PText::HorizontalAlignment);
  if (hor || idx == tk(a, PText::VerticalAlignment)) {
    auto it = a->props.find(idx);
    int i = it == a->props.end() ? 0 : it->second.i();
    out = it != a->props.end() && it->second.t == T_STRING ? it->second : Value::S((hor ? h : v)[i >= 0 && i < 3 ? i : 0]);
    return true;
  }
  if (a->type != "TextLabel" && idx == tk(a, PText::PrimaryCursorPosition)) {  // at the end until moved; within the text
    int n = (int)split_chars(prop(a, tk(a, PText::TEXT)).s).size();
    auto it = a->props.find(idx);
    out = Value::I(it == a->props.end() ? n : std::max(0, std::min(n, it->second.i())));
    return true;
  }
  if (a->type == "TextLabel" && idx == tk(a, PText::TextFit) && a->props.count(idx)) {
    out = a->props[idx];
    if (Map* m = fit_map(a)) out.m->set("fontSize", Value::F(fitted(a, *m)));
    return true;
  }
  return false;
}
static void text_fit_tick() {  // TextFitChanged when the fitted size of a listening label changes
  for (Actor* a : all<Actor>()) {
    Signal* s = a->findsig("textFitChanged");
    Map* m = s && !s->fns.empty() && a->onScene ? fit_map(a) : nullptr;
    if (!m) continue;
    float f = fitted(a, *m);
    auto it = a->props.find(kFitted);
    if (it != a->props.end() && it->second.num() == f) continue;
    a->props[kFitted] = Value::F(f);
    Ptr<Actor> keep(a);
    s->emit((void*)a);
  }
}
static int reg_fit = (frame_hooks().push_back(&text_fit_tick), 0);

// ---- Taps: anchors and input focus ------------------------------------------------------------------------
static Actor* front(Actor* a, float x, float y) {  // front-most visible, sensitive actor under (x, y)
  if (!prop(a, PV::VISIBLE).b() || !prop(a, PV::SENSITIVE).b()) return nullptr;
  for (int i = (int)a->kids.size() - 1; i >= 0; i--)
    if (Actor* r = front(a->kids[i].get(), x, y)) return r;
  Vec p = world_pos(a), s = size_of(a);
  return !a->layer && x >= p.v[0] && x < p.v[0] + s.v[0] && y >= p.v[1] && y < p.v[1] + s.v[1] ? a : nullptr;
}
static int anchor_at(Actor* a, float x, float y, std::string& href) {  // index of the anchor under (x, y) or -1
  std::vector<Anchor> anchors;
  auto cs = chars_of(a, &anchors);
  if (anchors.empty()) return -1;
  Vec p = world_pos(a), s = size_of(a);
  float px = px_of(a), cw = px * 0.55f, lh = px * 1.25f;
  auto lines = lines_of(cs, std::max(1, (int)(s.v[0] / cw)), wraps(a));
  float ha = prop(a, tk(a, PText::HorizontalAlignment)).s == "CENTER" ? 0.5f : prop(a, tk(a, PText::HorizontalAlignment)).s == "END" ? 1 : 0;
  float va = prop(a, tk(a, PText::VerticalAlignment)).s == "CENTER" ? 0.5f : prop(a, tk(a, PText::VerticalAlignment)).s == "BOTTOM" ? 1 : 0;
  float ly = y - p.v[1] - (s.v[1] - lines.size() * lh) * va;
  int li = (int)std::floor(ly / lh);
  if (ly < 0 || li >= (int)lines.size()) return -1;
  Line l = lines[li];
  float lx = x - p.v[0] - (s.v[0] - l.len * cw) * ha;
  int col = (int)std::floor(lx / cw);
  if (lx < 0 || col >= l.len) return -1;
  for (size_t i = 0; i < anchors.size(); i++)
    if (l.start + col >= anchors[i].from && l.start + col < anchors[i].to) { href = anchors[i].href; return (int)i; }
  return -1;
}
static void text_touch(Window* w, TouchEv& ev) {
  static uint32_t downOn = 0;  // id of the text control the touch went down on
  static int downAnchor = -1;
  if (ev.pts.size() != 1 || (ev.pts[0].state != TOUCH_DOWN && ev.pts[0].state != TOUCH_UP)) return;
  float x = ev.pts[0].screen.v[0], y = ev.pts[0].screen.v[1];
  Actor* a = w->root ? front(w->root.get(), x, y) : nullptr;
  bool down = ev.pts[0].state == TOUCH_DOWN, same = a && a->id == downOn;
  downOn = 0;
  if (!a || !is_text(a) || (!down && !same)) return;
  std::string href;
  int anchor = anchor_at(a, x, y, href);
  if (down) { downOn = a->id; downAnchor = anchor; return; }
  Ptr<Actor> keep(a);
  if (a->type != "TextLabel" && a->keyFocusable) set_focus(a);
  if (anchor >= 0 && anchor == downAnchor)
    if (Signal* s = a->findsig("anchorClicked")) s->emit((void*)a, (void*)href.c_str(), (uint32_t)href.size());
}
static int reg_touch = (touch_hooks().push_back(&text_touch), 0);

// ---- Text controls -------------------------------------------------------------------------------------------
static void* new_text(const char* type) {
  Actor* a = new_actor(type);
  a->props[tk(a, PText::HorizontalAlignment)] = a->props[tk(a, PText::VerticalAlignment)] = Value::I(0);
  if (a->type == "TextLabel") {
    a->props[tk(a, PText::ELLIPSIS)] = Value::B(true);
    a->props[tk(a, PText::EllipsisPosition)] = a->props[tk(a, PText::EllipsisMode)] = Value::I(0);
  } else {
    a->keyFocusable = true;
    a->props[tk(a, PText::EnableEditing)] = Value::B(true);
    a->props[tk(a, PText::SelectedText)] = Value::S("");
    a->props[tk(a, PText::SelectedTextStart)] = a->props[tk(a, PText::SelectedTextEnd)] = Value::I(0);
  }
  return handle(a);
}
static int register_variation(void* h, const char* tag, const char* fn) {
  Obj* o = get<Obj>(h, fn);
  return o ? register_prop(o, "fontVariation:" + str(tag), Value::F(0)) : -1;
}
static void select(void* h, uint32_t start, uint32_t end, const char* fn) {
  Actor* a = get<Actor>(h, fn);
  if (!a || !is_text(a)) return;
  auto cs = chars_of(a);
  uint32_t n = (uint32_t)cs.size();
  int from = (int)std::min(std::min(start, end), n), to = (int)std::min(std::max(start, end), n);
  bool had = prop(a, tk(a, PText::SelectedTextEnd)).i() > prop(a, tk(a, PText::SelectedTextStart)).i();
  set_prop(a, tk(a, PText::SelectedText), Value::S(join(cs, from, to - from)));
  set_prop(a, tk(a, PText::SelectedTextStart), Value::I(from));
  set_prop(a, tk(a, PText::SelectedTextEnd), Value::I(to));
  Ptr<Actor> keep(a);
  if (to > from) {
    if (!had) if (Signal* s = a->findsig("selectionStarted")) s->emit((void*)a);
    if (Signal* s = a->findsig("selectionChanged")) s->emit((void*)a);
  } else if (had) {
    if (Signal* s = a->findsig("selectionCleared")) s->emit((void*)a);
  }
}
static void* input_method(void* h, const char* fn) { Actor* a = get<Actor>(h, fn); return a ? ime_handle(a) : nullptr; }

EXPORT void* P(TextLabel_New)(int) { return new_text("TextLabel"); }
EXPORT_DELETE(P(TextLabel_DeleteTextLabel))
EXPORT int P(TextLabel_GetLineCount)(void* h, float width) {
  auto a = GET(Actor, h);
  return a && is_text(a) ? std::max(1, (int)std::lround(height_for_width(a, width) / (px_of(a) * 1.25f))) : 0;
}
EXPORT int P(TextLabel_RegisterFontVariationProperty)(void* h, const char* tag) { return register_variation(h, tag, __func__); }
EXPORT void* P(TextLabel_AnchorClickedSignal)(void* h) { return SIG(h, "anchorClicked"); }
EXPORT void* P(TextLabel_TextFitChangedSignal)(void* h) { return SIG(h, "textFitChanged"); }
EXPORT_SIGNAL_CONNECT(P(TextLabel_TextLabelSignalConnect), P(TextLabel_TextLabelSignalDisconnect))

// TextField and TextEditor: the same exports; signal getters serve either kind of control.
#define INPUT_EXPORTS(K)                                                                                      \
  EXPORT void* P(K##_New)(int) { return new_text(#K); }                                                       \
  EXPORT void* P(K##_TextChangedSignal)(void* h) { return SIG(h, "textChanged"); }                            \
  EXPORT void* P(K##_AnchorClickedSignal)(void* h) { return SIG(h, "anchorClicked"); }                        \
  EXPORT void* P(K##_MaxLengthReachedSignal)(void* h) { return SIG(h, "maxLengthReached"); }                  \
  EXPORT void* P(K##_CursorPositionChangedSignal)(void* h) { return SIG(h, "cursorPositionChanged"); }        \
  EXPORT void* P(K##_SelectionChangedSignal)(void* h) { return SIG(h, "selectionChanged"); }                  \
  EXPORT void* P(K##_SelectionStartedSignal)(void* h) { return SIG(h, "selectionStarted"); }                  \
  EXPORT void* P(K##_SelectionClearedSignal)(void* h) { return SIG(h, "selectionCleared"); }                  \
  EXPORT_SIGNAL_CONNECT(P(K##_##K##SignalConnect), P(K##_##K##SignalDisconnect))                              \
  EXPORT void P(K##_SelectText)(void* h, uint32_t s, uint32_t e) { select(h, s, e, __func__); }               \
  EXPORT void P(K##_SelectWholeText)(void* h) { select(h, 0, 0xFFFFFFFFu, __func__); }                        \
  EXPORT void P(K##_SelectNone)(void* h) { select(h, 0, 0, __func__); }                                       \
  EXPORT void* P(K##_GetInputMethodContext)(void* h) { return input_method(h, __func__); }                    \
  EXPORT int P(K##_RegisterFontVariationProperty)(void* h, const char* tag) { return register_variation(h, tag, __func__); }
INPUT_EXPORTS(TextField)
INPUT_EXPORTS(TextEditor)
EXPORT void* P(TextField_InputFilteredSignal)(void* h) { return SIG(h, "inputFiltered"); }
EXPORT void* P(TextEditor_InputFilteredSignal)(void* h) { return SIG(h, "inputFiltered"); }

// ---- RendererParameters and TextUtils: pages of a text -------------------------------------------------------
struct TextParams : Head {
  std::string text, layout, halign, valign, family;
  float fontSize = 0, minLine = 0;
  uint32_t width = 0, height = 0;
  bool ellipsis = false, markup = false;
  Vec color, padding;  // padding: start, end, top, bottom
};
EXPORT void* P(RendererParameters_NewRendererParameters)() { return new TextParams(); }
EXPORT_DELETE(P(RendererParameters_DeleteRendererParameters))
#define PARAM_SET(NAME, T, FIELD, EXPR) \
  EXPORT void P(RendererParameters_##NAME)(void* p, T v) { if (auto x = GET(TextParams, p)) x->FIELD = EXPR; }
PARAM_SET(TextSet, const char*, text, str(v))
PARAM_SET(LayoutSet, const char*, layout, str(v))
PARAM_SET(HorizontalAlignmentSet, const char*, halign, str(v))
PARAM_SET(VerticalAlignmentSet, const char*, valign, str(v))
PARAM_SET(FontFamilySet, const char*, family, str(v))
PARAM_SET(FontSizeSet, float, fontSize, v)
PARAM_SET(MinLineSizeSet, float, minLine, v)
PARAM_SET(TextWidthSet, uint32_t, width, v)
PARAM_SET(TextHeightSet, uint32_t, height, v)
PARAM_SET(EllipsisEnabledSet, int, ellipsis, v != 0)
PARAM_SET(MarkupEnabledSet, int, markup, v != 0)
EXPORT void P(RendererParameters_TextColorSet)(void* p, void* c) { auto x = GET(TextParams, p); auto v = GET(Vec, c); if (x && v) x->color = *v; }
EXPORT void P(RendererParameters_PaddingSet)(void* p, void* e) { auto x = GET(TextParams, p); auto v = GET(Vec, e); if (x && v) x->padding = *v; }

// The index just past the last character of each page (characters counted as UTF-16 units, tags left out),
// filling the text area line by line. Font sizes are points, taken 1:1 as pixels.
EXPORT void* P(TextUtils_GetLastCharacterIndex)(void* p) {
  auto x = GET(TextParams, p);
  if (!x) return nullptr;
  auto cs = plain(x->text, x->markup, nullptr);
  float px = x->fontSize > 0 ? x->fontSize : 20, lh = std::max(px * 1.25f, x->minLine);
  float w = x->width - x->padding.v[0] - x->padding.v[1], h = x->height - x->padding.v[2] - x->padding.v[3];
  int perPage = std::max(1, (int)(h / lh));
  auto lines = lines_of(cs, std::max(1, (int)(w / (px * 0.55f))), true);
  std::vector<int> units(cs.size() + 1, 0);  // UTF-16 units before each character
  for (size_t i = 0; i < cs.size(); i++) units[i + 1] = units[i] + ((unsigned char)cs[i][0] >= 0xF0 ? 2 : 1);
  Array* r = new Array();
  for (size_t i = perPage; i < lines.size(); i += perPage) r->push(Value::I(units[lines[i].start]));
  r->push(Value::I(units[cs.size()]));
  return r;
}

// ---- FontClient: fonts are not loaded; a custom font directory is accepted when it exists ---------------
struct FontClient : Obj { FontClient() : Obj("FontClient") {} };
EXPORT void* P(FontClient_Get)() {
  static FontClient* fc = nullptr;
  if (!fc) { fc = new FontClient(); ref(fc); }
  return handle(fc);
}
EXPORT int P(FontClient_AddCustomFontDirectory)(void* h, const char* path) {
  struct stat st;
  return GET(FontClient, h) && path && stat(path, &st) == 0 && S_ISDIR(st.st_mode);
}
EXPORT void P(FontClient_PreCache)(char**, int, char**, int, const char*, int, int) {}
EXPORT void P(FontClient_FontPreLoad)(char**, int, char**, int, int, int) {}
