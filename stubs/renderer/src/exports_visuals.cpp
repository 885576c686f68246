// Stand-in for the native renderer: exports of image, animated and web views and of visual objects (ImageView,
// LottieAnimationView and AnimatedImageView action ids, VisualEventSignal, WebView, VisualObject,
// VisualObjectsContainer). Image views load through the IMAGE property (scene.cpp); an animated vector visual
// (a Lottie file) plays its frames at the file's frame rate, an animated image (a URL list, one frame a URL, or a
// GIF) one frame per kFrameDelay, and either fires the view's visual event when it ends; a web
// view has no engine: loading fires its load-started and load-finished callbacks with the url; visual objects
// keep their map and their order in the container of a view, and dump lists them under the view's line.
#include "core.h"
#include <algorithm>
#include <cmath>
#include <fstream>
#include <iterator>
#include <sstream>

#define P(name) CSharp_Dali_##name

extern std::map<uint32_t, Obj*> g_objects;

// ---- ImageView, action ids (View.DoAction in exports_object.cpp), visual event signal ----------------------
EXPORT void* P(ImageView_New)() { return handle(new_actor("ImageView")); }
EXPORT int P(LottieAnimationView_AnimatedVectorImageVisualActionPlayGet)() { return ACTION_PLAY; }
EXPORT int P(LottieAnimationView_AnimatedVectorImageVisualActionPauseGet)() { return ACTION_PAUSE; }
EXPORT int P(LottieAnimationView_AnimatedVectorImageVisualActionStopGet)() { return ACTION_STOP; }
EXPORT int P(LottieAnimationView_AnimatedVectorImageVisualActionJumpToGet)() { return ACTION_JUMP_TO; }
EXPORT int P(LottieAnimationView_AnimatedVectorImageVisualActionSetDynamicPropertyGet)() { return ACTION_SET_DYNAMIC_PROPERTY; }
EXPORT int P(AnimatedImageView_AnimatedImageVisualActionPlayGet)() { return ACTION_PLAY; }
EXPORT int P(AnimatedImageView_AnimatedImageVisualActionPauseGet)() { return ACTION_PAUSE; }
EXPORT int P(AnimatedImageView_AnimatedImageVisualActionStopGet)() { return ACTION_STOP; }
// One signal per view, owned by the view: NewWithView hands out the same one each time, Delete does nothing.
EXPORT void* P(VisualEventSignal_NewWithView)(void* view) { return SIG(view, "visualEvent"); }
EXPORT_SIGNAL_CONNECT(P(VisualEventSignal_Connect), P(VisualEventSignal_Disconnect))
EXPORT void P(VisualEventSignal_Delete)(void*) {}

// ---- Animated vector and animated image playback -----------------------------------------------------------
// Total frames (op - ip) and frame rate (fr) come from the top-level keys of the Lottie file; without the file
// nothing plays. An animated image has one frame a URL of its list, or the frames of its GIF. Frames advance while
// PlayState is PLAYING, inside PlayRange; LoopCount -1 loops for ever (an animated image's default), n plays n times
// in all (0 or 1: once); at the end the state becomes STOPPED and the visual event fires (signal id 0). Playing
// again after the end starts from the first frame.
namespace {
struct Playback {
  std::string url;
  int total = 0, loops = 0, last = PLAY_STOPPED;
  float fps = 60, frame = 0;
  double t = 0;
};
}  // namespace
static std::map<uint32_t, Playback> g_playback;

static float lottie_key(const std::string& json, const char* key, float fallback) {
  size_t at = json.find(std::string("\"") + key + "\"");
  if (at == std::string::npos) return fallback;
  at = json.find(':', at);
  return at == std::string::npos ? fallback : strtof(json.c_str() + at + 1, nullptr);
}
static void load_lottie(Playback& p) {
  std::string path = p.url.compare(0, 7, "file://") == 0 ? p.url.substr(7) : p.url;
  std::ifstream f(path);
  if (!f) return;
  std::stringstream s;
  s << f.rdbuf();
  std::string json = s.str();
  p.fps = lottie_key(json, "fr", 60);
  p.total = (int)(lottie_key(json, "op", 0) - lottie_key(json, "ip", 0));
}
static const int kAnimatedImage = 10, kFrameDelay = 100;  // VisualType of AnimatedImageVisualMap; ms a frame
static int gif_frames(const std::string& url) {  // image descriptors (0x2C) among the blocks; 1 if not a GIF
  std::ifstream f(url.compare(0, 7, "file://") == 0 ? url.substr(7) : url, std::ios::binary);
  std::string b((std::istreambuf_iterator<char>(f)), std::istreambuf_iterator<char>());
  if (b.size() < 13 || b.compare(0, 3, "GIF") != 0) return 1;
  auto table = [&](size_t at) { return at < b.size() && (b[at] & 0x80) ? (size_t)3 << ((b[at] & 7) + 1) : 0; };
  size_t at = 13 + table(10);
  int n = 0;
  while (at < b.size() && b[at] != 0x3B) {
    if (b[at] == 0x21) at += 2;
    else if (b[at] == 0x2C) { n++; at += 11 + table(at + 9); }
    else break;
    while (at < b.size() && b[at]) at += (unsigned char)b[at] + 1;  // data sub-blocks up to the terminator
    at++;
  }
  return std::max(n, 1);
}
static void play_step(Actor* a, double now) {
  Playback& p = g_playback[a->id];
  float dt = p.t > 0 ? (float)(now - p.t) / 1000.0f : 0;
  p.t = now;
  bool image = visual_prop(a, PImage::IMAGE, PVisual::Type).i() == kAnimatedImage;
  Value src = visual_prop(a, PImage::IMAGE, PImage::URL);
  std::string url = src.s;
  if (src.a) for (auto& v : src.a->items) url += v.s + "\n";
  if (url != p.url) {
    p = Playback(); p.url = url; p.t = now;
    if (!image) load_lottie(p);
    else { p.fps = 1000.0f / kFrameDelay; p.total = src.a ? (int)src.a->items.size() : gif_frames(src.s); }
  }
  if (p.total <= 0) return;
  if (visual_prop(a, PImage::IMAGE, PImage::TotalFrameNumber).none()) set_visual_prop(a, PImage::IMAGE, PImage::TotalFrameNumber, Value::I(p.total));
  int lo = 0, hi = p.total - 1;
  Value range = visual_prop(a, PImage::IMAGE, PImage::PlayRange);
  if (range.a && range.a->items.size() == 2 && range.a->items[0].t == T_INT) {
    lo = std::min(std::max(0, range.a->items[0].i()), hi);
    if (range.a->items[1].num() < hi) hi = std::max(lo, range.a->items[1].i());
  }
  Value cur = visual_prop(a, PImage::IMAGE, PImage::CurrentFrameNumber);
  if (!cur.none() && cur.i() != (int)p.frame) p.frame = (float)cur.i();  // a jump
  Value st = visual_prop(a, PImage::IMAGE, PImage::PlayState);
  int state = st.none() ? PLAY_STOPPED : st.i();
  bool ended = false;
  if (state == PLAY_PLAYING) {
    if (p.last == PLAY_STOPPED) { p.loops = 0; if (p.frame >= hi) p.frame = (float)lo; }  // played again from the start
    p.frame = std::max(p.frame, (float)lo) + dt * p.fps;
    if (p.frame > hi) {
      Value loops = visual_prop(a, PImage::IMAGE, PImage::LoopCount);
      int count = loops.none() && image ? -1 : loops.i();  // an animated image loops unless told
      if (count < 0 || ++p.loops < count) p.frame = (float)lo;
      else { ended = true; state = PLAY_STOPPED; p.frame = (float)hi; set_visual_prop(a, PImage::IMAGE, PImage::PlayState, Value::I(state)); }
    }
  }
  if (state == PLAY_STOPPED && p.last != PLAY_STOPPED) {  // StopBehavior: 0 keeps the frame, 1 first, 2 last
    int behavior = visual_prop(a, PImage::IMAGE, PImage::StopBehavior).i();
    if (behavior == 1) p.frame = (float)lo;
    else if (behavior == 2) p.frame = (float)hi;
  }
  p.last = state;
  set_visual_prop(a, PImage::IMAGE, PImage::CurrentFrameNumber, Value::I((int)p.frame));
  if (ended) if (Signal* s = a->findsig("visualEvent")) s->emit((void*)a, PImage::IMAGE, 0);
}
static void playback_tick() {
  double now = now_ms();
  std::vector<Ptr<Actor>> list;
  for (auto& kv : g_objects)
    if (auto a = dynamic_cast<Actor*>(kv.second))
      if (a->refs > 0) {
        int type = visual_prop(a, PImage::IMAGE, PVisual::Type).i();
        if (type == VISUAL_ANIMATED_VECTOR || type == kAnimatedImage) list.push_back(Ptr<Actor>(a));
      }
  for (auto it = g_playback.begin(); it != g_playback.end();) it = find_obj(it->first) ? std::next(it) : g_playback.erase(it);
  for (auto& a : list) play_step(a.get(), now);
}
static int reg_playback = (frame_hooks().push_back(&playback_tick), 0);

// ---- WebView: a history of urls; each load fires started on the next frame and finished on the one after -----
namespace {
struct WebView : Actor {
  std::vector<std::string> history;
  int at = -1;
  void (*started)(const char*) = nullptr;
  void (*finished)(const char*) = nullptr;
  WebView() : Actor("WebView") {}
};
}  // namespace
static void load(WebView* w, const std::string& url, bool push) {
  if (push) { w->history.resize(w->at + 1); w->history.push_back(url); w->at++; }
  Ptr<WebView> keep(w);
  after_frame([keep, url] {
    if (keep->refs <= 1) return;  // the view is gone
    if (keep->started) keep->started(url.c_str());
    after_frame([keep, url] { if (keep->refs > 1 && keep->finished) keep->finished(url.c_str()); });
  });
}
EXPORT void* P(WebView_New)() { return handle(new WebView()); }
EXPORT void P(WebView_LoadUrl)(void* h, const char* url) { if (auto w = GET(WebView, h)) load(w, str(url), true); }
EXPORT void P(WebView_LoadHtmlString)(void* h, const char* html) { if (auto w = GET(WebView, h)) load(w, "about:blank", true); }
EXPORT int P(WebView_LoadContents)(void* h, const char* contents, uint32_t size, const char* mime, const char* encoding, const char* base) {
  auto w = GET(WebView, h);
  if (w) load(w, str(base), true);
  return w != nullptr;
}
EXPORT void P(WebView_Reload)(void* h) { auto w = GET(WebView, h); if (w && w->at >= 0) load(w, w->history[w->at], false); }
EXPORT void P(WebView_GoBack)(void* h) { auto w = GET(WebView, h); if (w && w->at > 0) load(w, w->history[--w->at], false); }
EXPORT void P(WebView_GoForward)(void* h) { auto w = GET(WebView, h); if (w && w->at + 1 < (int)w->history.size()) load(w, w->history[++w->at], false); }
EXPORT int P(WebView_CanGoBack)(void* h) { auto w = GET(WebView, h); return w && w->at > 0; }
EXPORT int P(WebView_CanGoForward)(void* h) { auto w = GET(WebView, h); return w && w->at + 1 < (int)w->history.size(); }
EXPORT void P(WebView_EvaluateJavaScript)(void* h, const char* script, void (*cb)(const char*)) {  // no engine: "null"
  auto w = GET(WebView, h);
  if (!w || !cb) return;
  Ptr<WebView> keep(w);
  after_frame([keep, cb] { if (keep->refs > 1) cb("null"); });
}
EXPORT void P(WebView_RegisterPageLoadStartedCallback)(void* h, void (*cb)(const char*)) { if (auto w = GET(WebView, h)) w->started = cb; }
EXPORT void P(WebView_RegisterPageLoadFinishedCallback)(void* h, void (*cb)(const char*)) { if (auto w = GET(WebView, h)) w->finished = cb; }

// ---- Visual objects and their containers ------------------------------------------------------------------
namespace {
struct VisualObj;
struct VisualContainer : Obj {
  uint32_t owner = 0;  // the view's id (weak)
  int range = 0;       // 0..4: BackgroundEffect, Background, Content, Decoration, ForegroundEffect
  std::vector<Ptr<VisualObj>> items;  // sibling order, first drawn first
  VisualContainer() : Obj("VisualObjectsContainer") {}
  ~VisualContainer() override;
};
struct VisualObj : Obj {
  Map map;
  VisualContainer* container = nullptr;  // weak: the container holds the object
  VisualObj() : Obj("VisualObject") {}
};
VisualContainer::~VisualContainer() { for (auto& v : items) v->container = nullptr; }
}  // namespace

static int order_of(VisualObj* v) {
  if (!v->container) return -1;
  auto& k = v->container->items;
  return (int)(std::find_if(k.begin(), k.end(), [&](const Ptr<VisualObj>& e) { return e.get() == v; }) - k.begin());
}
static void detach(VisualObj* v) {
  int i = order_of(v);
  if (i < 0) return;
  Ptr<VisualObj> keep(v);
  v->container->items.erase(v->container->items.begin() + i);
  v->container = nullptr;
}
static void move(VisualObj* v, int how, VisualObj* target) {  // how: RAISE, LOWER, TOP, BOTTOM, ABOVE, BELOW (core.h)
  int i = order_of(v);
  if (i < 0 || (target && target->container != v->container)) return;
  auto& k = v->container->items;
  int to = how == RAISE ? i + 1 : how == LOWER ? i - 1 : how == TOP ? (int)k.size() - 1 : 0;
  Ptr<VisualObj> keep = k[i];
  k.erase(k.begin() + i);
  if (target) to = order_of(target) + (how == ABOVE ? 1 : 0);
  k.insert(k.begin() + std::min(std::max(to, 0), (int)k.size()), keep);
}
static void set_order(VisualObj* v, uint32_t order) {
  int i = order_of(v);
  if (i < 0) return;
  auto& k = v->container->items;
  Ptr<VisualObj> keep = k[i];
  k.erase(k.begin() + i);
  k.insert(k.begin() + std::min((size_t)order, k.size()), keep);
}
static void merge(Map& into, const Map& from) {
  for (auto& kv : from.items) if (kv.first.isStr) into.set(kv.first.s, kv.second); else into.set(kv.first.i, kv.second);
}

EXPORT void* P(VisualObject_New)() { return handle(new VisualObj()); }
EXPORT void* P(VisualObject_GetContainer)(void* h) { auto v = GET(VisualObj, h); return v ? handle(v->container) : nullptr; }
EXPORT void P(VisualObject_CreateVisual)(void* h, void* map) { auto v = GET(VisualObj, h); auto m = GET(Map, map); if (v && m) v->map = *m; }
EXPORT void P(VisualObject_RetrieveVisualPropertyMap)(void* h, void* map) { auto v = GET(VisualObj, h); auto m = GET(Map, map); if (v && m) *m = v->map; }
EXPORT void P(VisualObject_DoAction_UpdatePropertyMap)(void* h, void* map) { auto v = GET(VisualObj, h); auto m = GET(Map, map); if (v && m) merge(v->map, *m); }
EXPORT void P(VisualObject_DoActionWithEmptyAttributes)(void* h, int action) { GET(VisualObj, h); }
EXPORT void P(VisualObject_DoActionWithSingleIntAttributes)(void* h, int action, int value) { GET(VisualObj, h); }
EXPORT void P(VisualObject_SetSiblingOrder)(void* h, uint32_t order) { if (auto v = GET(VisualObj, h)) set_order(v, order); }
EXPORT uint32_t P(VisualObject_GetSiblingOrder)(void* h) { auto v = GET(VisualObj, h); return v ? (uint32_t)std::max(0, order_of(v)) : 0; }
EXPORT void P(VisualObject_DetachFromContainer)(void* h) { if (auto v = GET(VisualObj, h)) detach(v); }
EXPORT void P(VisualObject_Raise)(void* h) { if (auto v = GET(VisualObj, h)) move(v, RAISE, nullptr); }
EXPORT void P(VisualObject_Lower)(void* h) { if (auto v = GET(VisualObj, h)) move(v, LOWER, nullptr); }
EXPORT void P(VisualObject_RaiseToTop)(void* h) { if (auto v = GET(VisualObj, h)) move(v, TOP, nullptr); }
EXPORT void P(VisualObject_LowerToBottom)(void* h) { if (auto v = GET(VisualObj, h)) move(v, BOTTOM, nullptr); }
EXPORT void P(VisualObject_RaiseAbove)(void* h, void* t) { auto v = GET(VisualObj, h); auto x = GET(VisualObj, t); if (v && x && v != x) move(v, ABOVE, x); }
EXPORT void P(VisualObject_LowerBelow)(void* h, void* t) { auto v = GET(VisualObj, h); auto x = GET(VisualObj, t); if (v && x && v != x) move(v, BELOW, x); }

EXPORT int P(VisualObjectsContainer_ContainerRangeTypeBackgroundEffectGet)() { return 0; }
EXPORT int P(VisualObjectsContainer_ContainerRangeTypeBackgroundGet)() { return 1; }
EXPORT int P(VisualObjectsContainer_ContainerRangeTypeContentGet)() { return 2; }
EXPORT int P(VisualObjectsContainer_ContainerRangeTypeDecorationGet)() { return 3; }
EXPORT int P(VisualObjectsContainer_ContainerRangeTypeForegroundEffectGet)() { return 4; }
EXPORT void* P(new_VisualObjectsContainer__SWIG_0)() { return handle(new VisualContainer()); }
EXPORT_DELETE(P(delete_VisualObjectsContainer))
EXPORT void* P(VisualObjectsContainer_New)(void* view, int range) {
  auto a = GET(Actor, view);
  if (!a) return nullptr;
  VisualContainer* c = new VisualContainer();
  c->owner = a->id; c->range = range;
  return handle(c);
}
EXPORT void* P(VisualObjectsContainer_GetOwner)(void* h) { auto c = GET(VisualContainer, h); return c ? handle(find_obj(c->owner)) : nullptr; }
EXPORT int P(VisualObjectsContainer_GetContainerRangeType)(void* h) { auto c = GET(VisualContainer, h); return c ? c->range : 0; }
EXPORT uint32_t P(VisualObjectsContainer_GetVisualObjectsCount)(void* h) { auto c = GET(VisualContainer, h); return c ? (uint32_t)c->items.size() : 0; }
EXPORT void* P(VisualObjectsContainer_GetVisualObjectAt)(void* h, uint32_t i) {
  auto c = GET(VisualContainer, h);
  if (c && i < c->items.size()) return handle(c->items[i].get());
  if (c) fail("VisualObjectsContainer_GetVisualObjectAt: index %u out of range", i);
  return nullptr;
}
EXPORT bool P(VisualObjectsContainer_AddVisualObject)(void* h, void* vo) {  // bool marshalled as one byte
  auto c = GET(VisualContainer, h); auto v = GET(VisualObj, vo);
  if (!c || !v) return false;
  if (v->container == c) return true;
  Ptr<VisualObj> keep(v);
  detach(v);
  c->items.push_back(keep);
  v->container = c;
  return true;
}
EXPORT void P(VisualObjectsContainer_RemoveVisualObject)(void* h, void* vo) {
  auto c = GET(VisualContainer, h); auto v = GET(VisualObj, vo);
  if (c && v && v->container == c) detach(v);
}

// ---- Dump: a view's visual objects by layer and order, placed in the view's coordinates ------------------------
// Transform map keys (Tizen.UI.Visuals VisualTransformPropertyKey): offset, size, origin, anchor point, offset policy, size
// policy, extra size. A policy component 0 is relative to the view's size, 1 absolute; no transform covers the view.
static const int kBlurRadius = PVisual::BlurRadius, kCutoutPolicy = 11002, kText = PTextVisual::Text;  // DaliPropertyKey
static std::string hex(const float* c) {
  char b[16];
  auto q = [](float x) { return (int)std::lround(std::fmin(1.0f, std::fmax(0.0f, x)) * 255); };
  snprintf(b, sizeof b, "#%02x%02x%02x%02x", q(c[0]), q(c[1]), q(c[2]), q(c[3]));
  return b;
}
static void rect_of(Map& m, Vec s, float r[4]) {
  Value* t = m.find(PVisual::Transform);
  Map none;
  Map& tm = t && t->m ? *t->m : none;
  auto get = [&](int k, float x, float y) { Value* v = tm.find(k); return v ? Vec(v->f[0], v->f[1]) : Vec(x, y); };
  Vec off = get(0, 0, 0), size = get(1, 1, 1), offPolicy = get(4, 0, 0), sizePolicy = get(5, 0, 0), extra = get(6, 0, 0);
  Value* o = tm.find(2); Value* p = tm.find(3);
  int origin = o ? o->i() : 0, anchor = p ? p->i() : 0;
  r[2] = (sizePolicy.v[0] == 0 ? size.v[0] * s.v[0] : size.v[0]) + extra.v[0];
  r[3] = (sizePolicy.v[1] == 0 ? size.v[1] * s.v[1] : size.v[1]) + extra.v[1];
  r[0] = (origin % 3) * 0.5f * s.v[0] + (offPolicy.v[0] == 0 ? off.v[0] * s.v[0] : off.v[0]) - (anchor % 3) * 0.5f * r[2];
  r[1] = (origin / 3) * 0.5f * s.v[1] + (offPolicy.v[1] == 0 ? off.v[1] * s.v[1] : off.v[1]) - (anchor / 3) * 0.5f * r[3];
}
static void dump_visuals(Actor* a, int depth, std::string& out) {
  static const char* ranges[] = {"BackgroundEffect", "Background", "Content", "Decoration", "ForegroundEffect"};
  std::vector<VisualContainer*> list;
  for (auto& kv : g_objects)
    if (auto c = dynamic_cast<VisualContainer*>(kv.second)) if (c->refs > 0 && c->owner == a->id) list.push_back(c);
  std::stable_sort(list.begin(), list.end(), [](VisualContainer* x, VisualContainer* y) { return x->range < y->range; });
  char b[200];
  for (VisualContainer* c : list)
    for (size_t i = 0; i < c->items.size(); i++) {
      Map& m = c->items[i]->map;
      float r[4];
      rect_of(m, size_of(a), r);
      Value* type = m.find(PVisual::Type);
      int t = type ? type->i() : 0;
      snprintf(b, sizeof b, "VisualObject #%u layer=%s order=%zu %s rect=(%g,%g,%g,%g)", c->items[i]->id,
               c->range >= 0 && c->range < 5 ? ranges[c->range] : "?", i, t == VISUAL_COLOR ? "color" : t == VISUAL_TEXT ? "text" : "visual",
               r[0], r[1], r[2], r[3]);
      std::string line = std::string(depth * 2, ' ') + b;
      if (Value* v = m.find(PVisual::MixColor)) {
        Value c4 = *v;
        if (Value* op = m.find(PVisual::Opacity)) c4.f[3] = op->num();
        line += " color=" + hex(c4.f);
      }
      Value* cr = m.find(PVisual::CornerRadius);
      if (cr && (cr->f[0] || cr->f[1] || cr->f[2] || cr->f[3])) {
        Value* pol = m.find(PVisual::CornerRadiusPolicy);
        snprintf(b, sizeof b, " radius=(%g,%g,%g,%g)%s", cr->f[0], cr->f[1], cr->f[2], cr->f[3], pol && pol->i() == 0 ? "%" : "");
        line += b;
      }
      Value* bw = m.find(PVisual::BorderlineWidth);
      if (bw && bw->num() > 0) {
        Value* bc = m.find(PVisual::BorderlineColor);
        snprintf(b, sizeof b, " border=%g", bw->num());
        line += b + (bc ? hex(bc->f) : std::string());
      }
      if (Value* v = m.find(kBlurRadius)) if (v->num() > 0) { snprintf(b, sizeof b, " blur=%g", v->num()); line += b; }
      if (Value* v = m.find(kCutoutPolicy)) if (v->i()) { snprintf(b, sizeof b, " cutout=%d", v->i()); line += b; }
      if (Value* v = m.find(kText)) line += " text=\"" + v->s + "\"";
      out += line + "\n";
    }
}
static int reg_dump = (dump_hooks().push_back(&dump_visuals), 0);
