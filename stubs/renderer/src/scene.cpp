// Stand-in for the native renderer: the scene graph (actors, layers, windows), property tables, focus,
// text and image natural sizes, and the relayout pass.
#include "core.h"
#include <algorithm>
#include <cmath>

extern std::map<uint32_t, Obj*> g_objects;
Actor* g_visibility_actor = nullptr;
App* g_app = nullptr;
static Actor* g_focus = nullptr;
static FocusManager* g_fm = nullptr;

// ---- Actors --------------------------------------------------------------------------------------------
Actor::Actor(const std::string& t) : Obj(t) {
  layer = t == "Layer";
  props[PV::NAME] = Value::S("");
  props[PV::POSITION] = Value::V(3, 0, 0, 0);
  props[PV::SIZE] = Value::V(3, 0, 0, 0);
  props[PV::SCALE] = Value::V(3, 1, 1, 1);
  props[PV::COLOR] = Value::V(4, 1, 1, 1, 1);
  props[PV::OPACITY] = Value::F(1);
  props[PV::VISIBLE] = Value::B(true);
  props[PV::SENSITIVE] = Value::B(true);
  props[PV::UserInteractionEnabled] = Value::B(true);
  props[PV::AnchorPointX] = props[PV::AnchorPointY] = Value::F(0.5f);
  props[PV::ParentOriginX] = props[PV::ParentOriginY] = Value::F(0);
  props[PV::PositionUsesAnchorPoint] = Value::B(false);
  props[PV::SizeModeFactor] = Value::V(3, 1, 1, 1);
  props[PV::WidthResizePolicy] = props[PV::HeightResizePolicy] = Value::I(layer ? RP_FILL_TO_PARENT : RP_FIXED);
  props[PV::LayoutDirection] = Value::I(0);
  props[PV::InheritLayoutDirection] = Value::B(true);
  props[PV::ClippingMode] = Value::I(0);
  props[PV::CornerRadius] = Value::V(4, 0, 0, 0, 0);
  props[PV::BorderlineWidth] = Value::F(0);
  props[PV::BorderlineColor] = Value::V(4, 0, 0, 0, 1);
  props[PV::BorderlineOffset] = Value::F(0);
  props[PV::ORIENTATION] = Value::T(T_ROT, 0, 0, 0, 1);
  if (is_text(this)) {
    props[tk(this, PText::TEXT)] = Value::S("");
    props[tk(this, PText::PixelSize)] = Value::F(0);
    props[tk(this, PText::TextColor)] = Value::V(4, 0, 0, 0, 1);
    props[tk(this, PText::FontSizeScale)] = Value::F(1);
    props[tk(this, PText::EnableMarkup)] = Value::B(false);
    if (type == "TextLabel") props[tk(this, PText::MultiLine)] = Value::B(false);
    else props[tk(this, PText::MaxLength)] = Value::I(type == "TextField" ? 50 : 5000);
  }
}
Actor* new_actor(const std::string& type) { return new Actor(type); }
bool is_text(Actor* a) { return a->type == "TextLabel" || a->type == "TextField" || a->type == "TextEditor"; }
int tk(Actor* a, int off) { return (a->type == "TextLabel" ? 1000 : a->type == "TextField" ? 2000 : 3000) + off; }

static void set_scene(Actor* a, bool on) {
  if (a->onScene == on) return;
  Ptr<Actor> keep(a);
  if (on) {
    a->onScene = true;
    if (Signal* s = a->findsig("onScene")) s->emit((void*)a);
    auto kids = a->kids;
    for (auto& k : kids) set_scene(k.get(), true);
  } else {
    auto kids = a->kids;
    for (auto& k : kids) set_scene(k.get(), false);
    a->onScene = false;
    a->laidW = a->laidH = -1;
    if (g_focus == a) g_focus = nullptr;
    if (Signal* s = a->findsig("offScene")) s->emit((void*)a);
  }
}

void unparent(Actor* a) { if (a->parent) remove_child(a->parent, a); }
void add_child(Actor* p, Actor* c) {
  if (!p || !c || p == c) return;
  Ptr<Actor> keep(c);
  if (c->parent) remove_child(c->parent, c);
  p->kids.push_back(keep);
  c->parent = p;
  if (prop(c, PV::InheritLayoutDirection).b()) set_prop(c, PV::LayoutDirection, prop(p, PV::LayoutDirection));
  if (p->onScene) set_scene(c, true);
}
void remove_child(Actor* p, Actor* c) {
  auto it = std::find_if(p->kids.begin(), p->kids.end(), [&](const Ptr<Actor>& k) { return k.get() == c; });
  if (it == p->kids.end()) return;
  Ptr<Actor> keep(c);
  p->kids.erase(it);
  c->parent = nullptr;
  set_scene(c, false);
}
void reorder(Actor* a, int how, Actor* target) {
  Actor* p = a->parent;
  if (!p || (target && target->parent != p)) return;
  auto& k = p->kids;
  auto pos = [&](Actor* x) { return (int)(std::find_if(k.begin(), k.end(), [&](const Ptr<Actor>& e) { return e.get() == x; }) - k.begin()); };
  int i = pos(a), n = (int)k.size(), to = i;
  if (how == RAISE) to = std::min(i + 1, n - 1);
  else if (how == LOWER) to = std::max(i - 1, 0);
  else if (how == TOP) to = n - 1;
  else if (how == BOTTOM) to = 0;
  Ptr<Actor> keep = k[i];
  k.erase(k.begin() + i);
  if (how == ABOVE) to = pos(target) + 1;
  else if (how == BELOW) to = pos(target);
  k.insert(k.begin() + std::min(std::max(to, 0), (int)k.size()), keep);
}
Actor* find_child(Actor* a, const std::function<bool(Actor*)>& pred) {
  if (pred(a)) return a;
  for (auto& k : a->kids) if (Actor* r = find_child(k.get(), pred)) return r;
  return nullptr;
}
Actor* layer_of(Actor* a) {
  for (; a; a = a->parent) if (a->layer) return a;
  return nullptr;
}
Window* window_of(Actor* a) {
  while (a && a->parent) a = a->parent;
  return a ? a->win : nullptr;
}

// ---- Properties ----------------------------------------------------------------------------------------
static const char* kPolicies[] = {"FIXED", "USE_NATURAL_SIZE", "FILL_TO_PARENT", "SIZE_RELATIVE_TO_PARENT",
                                  "SIZE_FIXED_OFFSET_FROM_PARENT", "FIT_TO_CHILDREN"};

static bool component(int idx, int& vec, int& c) {  // X/Y components kept in step with their vector
  struct { int idx, vec, c; } t[] = {{PV::PositionX, PV::POSITION, 0}, {PV::PositionY, PV::POSITION, 1},
                                     {PV::SizeWidth, PV::SIZE, 0}, {PV::SizeHeight, PV::SIZE, 1},
                                     {PV::ScaleX, PV::SCALE, 0}, {PV::ScaleY, PV::SCALE, 1}};
  for (auto& e : t) if (e.idx == idx) { vec = e.vec; c = e.c; return true; }
  return false;
}

static float pixel_size(Actor* a);
static std::vector<int> text_lines(Actor* a);

static Value get(Obj* o, int idx, bool cur) {
  Actor* a = dynamic_cast<Actor*>(o);
  int vec, c;
  if (a && component(idx, vec, c)) return Value::F(get(o, vec, cur).f[c]);
  if (a && (idx == PV::WorldPosition || idx == PV::ScreenPosition)) {
    Vec p = world_pos(a), s = size_of(a);
    if (prop(a, PV::PositionUsesAnchorPoint).b()) { p.v[0] += prop(a, PV::AnchorPointX).num() * s.v[0]; p.v[1] += prop(a, PV::AnchorPointY).num() * s.v[1]; }
    return idx == PV::ScreenPosition ? Value::V(2, p.v[0], p.v[1]) : Value::V(3, p.v[0], p.v[1], 0);
  }
  if (a && idx == PV::WorldScale) {
    float sx = 1, sy = 1;
    for (Actor* x = a; x; x = x->parent) { Value s = current(x, PV::SCALE); sx *= s.f[0]; sy *= s.f[1]; }
    return Value::V(3, sx, sy, 1);
  }
  if (a && (idx == PV::WidthResizePolicy || idx == PV::HeightResizePolicy)) {
    int p = a->props[idx].i();
    return Value::S(p >= 0 && p < 6 ? kPolicies[p] : "FIXED");
  }
  if (a && is_text(a) && idx == tk(a, PText::LineCount)) {
    float w = size_of(a).v[0], line = pixel_size(a) * 1.25f;
    return Value::I(w > 0 ? std::max(1, (int)std::lround(height_for_width(a, w) / line)) : (int)text_lines(a).size());
  }
  if (a && is_text(a)) { Value r; if (text_get(a, idx, r)) return r; }
  if (cur && a) {
    auto it = a->cur.find(idx);
    if (it != a->cur.end()) return it->second;
  }
  auto it = o->props.find(idx);
  return it == o->props.end() ? Value() : it->second;
}
Value prop(Obj* o, int idx) { return get(o, idx, false); }
Value current(Obj* o, int idx) { return get(o, idx, true); }
int prop_type(Obj* o, int idx) { return prop(o, idx).t; }

static Value convert(const Value& old, const Value& v) {  // the usual conversions into the stored type
  if (old.none() || v.none() || old.t == v.t) return v;
  Value r = old;
  bool num = v.t == T_BOOL || v.t == T_INT || v.t == T_FLOAT;
  bool oldNum = old.t == T_BOOL || old.t == T_INT || old.t == T_FLOAT;
  if (num && oldNum) { r.f[0] = old.t == T_INT ? (float)(int)std::lround(v.num()) : old.t == T_BOOL ? (float)(v.num() != 0) : v.num(); return r; }
  bool vecs = v.t >= T_VEC2 && v.t <= T_VEC4 && old.t >= T_VEC2 && old.t <= T_VEC4;
  if (vecs) { int n = v.t - T_VEC2 + 2; for (int i = 0; i < n; i++) r.f[i] = v.f[i]; return r; }
  if (oldNum && v.t == T_STRING) {  // names of enum values (resize policies)
    for (int i = 0; i < 6; i++) if (v.s == kPolicies[i]) { r.f[0] = (float)i; return r; }
  }
  return v;
}

static Value visual_map(const Value& v) {  // a colour or a URL written to a visual property, as a visual map
  Map m;
  if (v.t == T_VEC4 || v.t == T_VEC3) { m.set(PVisual::Type, Value::I(VISUAL_COLOR)); m.set(PVisual::MixColor, Value::V(4, v.f[0], v.f[1], v.f[2], v.t == T_VEC4 ? v.f[3] : 1)); }
  else if (v.t == T_STRING) { if (v.s.empty()) return Value(); m.set(PVisual::Type, Value::I(VISUAL_IMAGE)); m.set(PImage::URL, Value::S(v.s)); }
  else return v;
  return Value::M(m);
}

static void emit_visibility(Actor* a, bool visible) {
  Actor* saved = g_visibility_actor;
  g_visibility_actor = a;
  if (Signal* s = a->findsig("visibilityChanged")) s->emit((void*)a, (int)visible, 0);
  std::function<void(Actor*)> agg = [&](Actor* x) {
    if (x != a && !prop(x, PV::VISIBLE).b()) return;
    if (Signal* s = x->findsig("aggregatedVisibilityChanged")) s->emit((void*)x, (int)(visible && shown(x)));
    auto kids = x->kids;
    for (auto& k : kids) agg(k.get());
  };
  if (!a->parent || shown(a->parent)) agg(a);
  g_visibility_actor = saved;
}

void set_prop(Obj* o, int idx, const Value& val) {
  Actor* a = dynamic_cast<Actor*>(o);
  int vec, c;
  if (a && component(idx, vec, c)) {
    Value v = o->props[vec];
    v.f[c] = val.num();
    if (vec == PV::SIZE) a->props[c ? PV::HeightResizePolicy : PV::WidthResizePolicy] = Value::I(RP_FIXED);  // a written width or height fixes it, even unchanged
    return set_prop(o, vec, v);
  }
  if (a && (idx == PV::WorldPosition || idx == PV::ScreenPosition || idx == PV::WorldScale || (is_text(a) && idx == tk(a, PText::LineCount)))) return;
  Value v = val;
  if (idx == PV::BACKGROUND || idx == PImage::IMAGE) v = visual_map(val);
  if (v.none()) { o->props.erase(idx); if (a) a->cur.erase(idx); return; }
  auto it = o->props.find(idx);
  Value old = it == o->props.end() ? Value() : it->second;
  v = convert(old, v);
  o->props[idx] = v;
  if (!a) return;
  a->cur.erase(idx);
  static const std::map<int, int> extra = {{PV::BorderlineColor, PVisual::BorderlineColor}, {PV::BorderlineWidth, PVisual::BorderlineWidth},
    {PV::BorderlineOffset, PVisual::BorderlineOffset}, {PV::CornerRadius, PVisual::CornerRadius}, {PV::CornerRadiusPolicy, PVisual::CornerRadiusPolicy}};
  auto e = extra.find(idx);  // a view's borderline and corners are carried by its background visual
  if (e != extra.end() && a->props.count(PV::BACKGROUND) && a->props[PV::BACKGROUND].m) a->props[PV::BACKGROUND].m->set(e->second, v);
  if (idx == PV::SIZE) {  // an explicit size fixes that dimension
    if (v.f[0] != old.f[0]) a->props[PV::WidthResizePolicy] = Value::I(RP_FIXED);
    if (v.f[1] != old.f[1]) a->props[PV::HeightResizePolicy] = Value::I(RP_FIXED);
    a->laidW = -1;  // a written size asks for relayout: OnRelayout comes even if the size is unchanged
  }
  if (idx == PV::VISIBLE && v.b() != old.b()) emit_visibility(a, v.b());
  else if (idx == PV::LayoutDirection && v.i() != old.i()) {
    if (Signal* s = a->findsig("layoutDirectionChanged")) s->emit((void*)a, v.i());
    auto kids = a->kids;  // children that inherit the direction follow it
    for (auto& k : kids) if (prop(k.get(), PV::InheritLayoutDirection).b()) set_prop(k.get(), idx, v);
  }
  else if (idx == PV::BACKGROUND || idx == PImage::IMAGE) a->resourcePending = true;
  else if (is_text(a) && idx == tk(a, PText::TEXT) && a->type != "TextLabel" && v.s != old.s) { if (Signal* s = a->findsig("textChanged")) s->emit((void*)a); }
}
void set_current(Obj* o, int idx, const Value& v) {
  Actor* a = dynamic_cast<Actor*>(o);
  if (!a) { o->props[idx] = convert(prop(o, idx), v); return; }
  int vec, c;
  if (component(idx, vec, c)) {
    Value cv = current(a, vec);
    cv.f[c] = v.num();
    a->cur[vec] = cv;
  } else a->cur[idx] = convert(prop(o, idx), v);
}

int prop_index(Obj* o, const std::string& name) {
  static const std::map<std::string, int> builtin = {
    {"name", PV::NAME}, {"sensitive", PV::SENSITIVE}, {"size", PV::SIZE}, {"sizeWidth", PV::SizeWidth},
    {"sizeHeight", PV::SizeHeight}, {"position", PV::POSITION}, {"positionX", PV::PositionX}, {"positionY", PV::PositionY},
    {"worldPosition", PV::WorldPosition}, {"scale", PV::SCALE}, {"scaleX", PV::ScaleX}, {"scaleY", PV::ScaleY},
    {"worldScale", PV::WorldScale}, {"visible", PV::VISIBLE}, {"color", PV::COLOR}, {"opacity", PV::OPACITY},
    {"orientation", PV::ORIENTATION}, {"viewCornerRadius", PV::CornerRadius}, {"cornerRadius", PV::CornerRadius}, {"viewCornerSquareness", PV::CornerSquareness},
    {"borderlineWidth", PV::BorderlineWidth}, {"borderlineColor", PV::BorderlineColor}, {"borderlineOffset", PV::BorderlineOffset},
    {"background", PV::BACKGROUND}};
  static const std::map<std::string, int> text = {{"text", PText::TEXT}, {"textColor", PText::TextColor}, {"pixelSize", PText::PixelSize}};
  auto r = o->names.find(name);
  if (r != o->names.end()) return r->second;
  Actor* a = dynamic_cast<Actor*>(o);
  auto b = builtin.find(name);
  if (a && b != builtin.end()) return b->second;
  auto t = text.find(name);
  return a && is_text(a) && t != text.end() ? tk(a, t->second) : -1;
}
int register_prop(Obj* o, const std::string& name, const Value& v) {
  int idx = prop_index(o, name);
  if (idx < 0) { idx = 50000000 + (int)o->names.size(); o->names[name] = idx; }
  set_prop(o, idx, v);
  return idx;
}
Value visual_prop(Obj* o, int visual, int key) {
  auto it = o->props.find(visual);
  if (it == o->props.end() || !it->second.m) return Value();
  Value* v = it->second.m->find(key == PVisual::TransformOffset ? PVisual::Transform : key);
  if (v && key == PVisual::TransformOffset) v = v->m ? v->m->find(0) : nullptr;
  return v ? *v : key == PVisual::Opacity ? Value::F(1) : Value();  // a visual is opaque unless told otherwise
}
void set_visual_prop(Obj* o, int visual, int key, const Value& v) {
  Value& vis = o->props[visual];
  if (!vis.m) vis = Value::M(Map());
  Map* m = vis.m.get();
  if (key == PVisual::TransformOffset) {
    Value* t = m->find(PVisual::Transform);
    if (!t || !t->m) t = &m->set(PVisual::Transform, Value::M(Map()));
    m = t->m.get();
    key = 0;
  }
  m->set(key, v);
}

// ---- Geometry ------------------------------------------------------------------------------------------
Vec size_of(Actor* a) {
  Value s = current(a, PV::SIZE);
  return Vec(s.f[0], s.f[1], s.f[2]);
}
Vec world_pos(Actor* a) {
  if (!a->parent) return Vec(0, 0);
  Vec pp = world_pos(a->parent), ps = size_of(a->parent), s = size_of(a);
  Value p = current(a, PV::POSITION);
  float x = pp.v[0] + prop(a, PV::ParentOriginX).num() * ps.v[0] + p.f[0];
  float y = pp.v[1] + prop(a, PV::ParentOriginY).num() * ps.v[1] + p.f[1];
  if (prop(a, PV::PositionUsesAnchorPoint).b()) { x -= prop(a, PV::AnchorPointX).num() * s.v[0]; y -= prop(a, PV::AnchorPointY).num() * s.v[1]; }
  return Vec(x, y);
}
float world_opacity(Actor* a) {
  float o = 1;
  for (; a; a = a->parent) o *= current(a, PV::OPACITY).num() * current(a, PV::COLOR).f[3];
  return o;
}
bool shown(Actor* a) {
  for (; a; a = a->parent) if (!prop(a, PV::VISIBLE).b()) return false;
  return true;
}

// ---- Text and image natural sizes (plain approximations) -------------------------------------------------
static float pixel_size(Actor* a) {
  float px = prop(a, tk(a, PText::PixelSize)).num();
  if (px <= 0) px = 20;
  float scale = prop(a, tk(a, PText::FontSizeScale)).num();
  return px * (scale > 0 ? scale : 1);
}
static std::vector<int> text_lines(Actor* a) {  // characters per line, markup tags removed
  std::string t = prop(a, tk(a, PText::TEXT)).s;
  std::vector<int> lines(1, 0);
  bool tag = false;
  for (size_t i = 0; i < t.size(); i++) {
    unsigned char ch = t[i];
    if (ch == '<' && prop(a, tk(a, PText::EnableMarkup)).b()) tag = true;
    if (tag) { if (ch == '>') tag = false; continue; }
    if (ch == '\n') lines.push_back(0);
    else if ((ch & 0xC0) != 0x80) lines.back()++;
  }
  return lines;
}
bool png_size(const std::string& url, float& w, float& h) {
  std::string path = url.compare(0, 7, "file://") == 0 ? url.substr(7) : url;
  FILE* f = fopen(path.c_str(), "rb");
  if (!f) return false;
  unsigned char b[24];
  bool ok = fread(b, 1, 24, f) == 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
  fclose(f);
  if (ok) {
    w = (float)((b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19]);
    h = (float)((b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23]);
  }
  return ok;
}
Vec natural_size(Actor* a) {
  if (is_text(a)) {
    float px = pixel_size(a);
    int longest = 0;
    auto lines = text_lines(a);
    for (int n : lines) longest = std::max(longest, n);
    return Vec(std::ceil(longest * px * 0.55f), std::ceil(lines.size() * px * 1.25f));
  }
  float w = 0, h = 0;
  Value url = visual_prop(a, PImage::IMAGE, PImage::URL);
  if (url.t == T_STRING) png_size(url.s, w, h);
  else if (url.a && !url.a->items.empty()) png_size(url.a->items[0].s, w, h);  // a frame sequence: its first frame
  return Vec(w, h);
}
float height_for_width(Actor* a, float width) {
  if (!is_text(a)) { Vec n = natural_size(a); return n.v[0] > 0 ? n.v[1] * width / n.v[0] : n.v[1]; }
  float px = pixel_size(a), cw = px * 0.55f;
  int perLine = std::max(1, (int)(width / cw)), lines = 0;
  for (int n : text_lines(a)) lines += a->type != "TextLabel" || prop(a, tk(a, PText::MultiLine)).b() ? std::max(1, (n + perLine - 1) / perLine) : 1;
  return std::ceil(lines * px * 1.25f);
}

// ---- Relayout: resize policies, OnRelayout, ResourceReady --------------------------------------------------
static float policy_size(Actor* a, int policyIdx, int c) {
  int p = a->props[policyIdx].i();
  Vec s = size_of(a);
  float parent = a->parent ? size_of(a->parent).v[c] : s.v[c];
  if (!a->parent && a->win) parent = (float)(c == 0 ? a->win->w : a->win->h);
  float factor = prop(a, PV::SizeModeFactor).f[c];
  switch (p) {
    case RP_USE_NATURAL_SIZE: return natural_size(a).v[c];
    case RP_FILL_TO_PARENT: return parent;
    case RP_SIZE_RELATIVE_TO_PARENT: return parent * factor;
    case RP_SIZE_FIXED_OFFSET_FROM_PARENT: return parent + factor;
    case RP_FIT_TO_CHILDREN: {
      float m = 0;
      for (auto& k : a->kids) m = std::max(m, current(k.get(), PV::POSITION).f[c] + size_of(k.get()).v[c]);
      return m;
    }
    default: return s.v[c];
  }
}
static void relayout(Actor* a) {
  Ptr<Actor> keep(a);
  float w = policy_size(a, PV::WidthResizePolicy, 0), h = policy_size(a, PV::HeightResizePolicy, 1);
  if (prop(a, PV::WidthForHeight).b()) w = h;  // width follows height (square without a natural size)
  Vec s = size_of(a);
  if (w != s.v[0] || h != s.v[1]) { Value v = a->props[PV::SIZE]; v.f[0] = w; v.f[1] = h; a->props[PV::SIZE] = v; a->cur.erase(PV::SIZE); }
  if (a->resourcePending) {
    a->resourcePending = false;
    if (a->renderers.empty()) a->renderers.push_back(Ptr<Obj>(new_visual_renderer()));
    if (Signal* sg = a->findsig("resourceReady")) sg->emit((void*)a);
  }
  if (w != a->laidW || h != a->laidH) {
    a->laidW = w; a->laidH = h;
    if (Signal* sg = a->findsig("relayout")) sg->emit((void*)a);
  }
  auto kids = a->kids;
  for (auto& k : kids) if (k->parent == a) relayout(k.get());
}
void relayout_all() {
  for (Window* w : windows()) if (w->root) relayout(w->root.get());
}

// ---- Windows -------------------------------------------------------------------------------------------
Window::Window(const std::string& n) : Obj("Window"), name(n) {
  root = new_actor("Layer");
  root->win = this;
  root->props[PV::NAME] = Value::S("RootLayer");
  root->props[PV::SIZE] = Value::V(3, (float)w, (float)h, 0);
  root->onScene = true;
}
Window* new_window(const std::string& name, bool translucent) {
  Window* w = new Window(name);
  w->transparent = translucent;
  return w;
}
std::vector<Ptr<Window>> windows() { return all<Window>(); }
void window_resize(Window* w, int width, int height) {
  if (width == w->w && height == w->h) return;
  Ptr<Window> keep(w);
  w->w = width; w->h = height;
  w->root->props[PV::SIZE] = Value::V(3, (float)width, (float)height, 0);
  Vec size((float)width, (float)height);
  size.sub = true;
  if (Signal* s = w->findsig("resize")) s->emit((void*)w, (void*)&size);
  if (Signal* s = w->findsig("resizeCompleted")) s->emit((void*)w, (void*)&size);
  relayout_all();
}
void window_move(Window* w, int x, int y) {
  if (x == w->x && y == w->y) return;
  w->x = x; w->y = y;
  Vec pos((float)x, (float)y);
  pos.sub = true;
  if (Signal* s = w->findsig("moved")) s->emit((void*)w, (void*)&pos);
  if (Signal* s = w->findsig("moveCompleted")) s->emit((void*)w, (void*)&pos);
}
void window_show(Window* w, bool show) {
  if (w->visible == show) return;
  w->visible = show;
  if (Signal* s = w->findsig("visibility")) s->emit((void*)w, (int)show);
}

App* new_app(int width, int height, int x, int y) {
  App* a = new App();
  static Window* s_default = nullptr;  // one default window a process, as the managed Window.Default: later apps reuse it
  if (!s_default) { s_default = new_window("OneUIWindow", false); ref(s_default); }
  a->win = s_default;
  if (width <= 0 || height <= 0) width = 1920, height = 1080;
  a->win->w = width; a->win->h = height; a->win->root->props[PV::SIZE] = Value::V(3, (float)width, (float)height, 0);
  a->win->x = x; a->win->y = y;
  a->win->hasInput = false;  // and without the input region an earlier app set
  g_app = a;
  return a;
}

// ---- Focus ---------------------------------------------------------------------------------------------
FocusManager* focus_manager() {
  if (!g_fm) { g_fm = new FocusManager(); ref(g_fm); }
  return g_fm;
}
Actor* focused() { return g_focus; }
bool set_focus(Actor* a) {
  if (a == g_focus) return true;
  if (a && (!a->onScene || !a->keyFocusable)) return false;
  Ptr<Actor> old(g_focus), keep(a);
  g_focus = a;
  if (old) if (Signal* s = old->findsig("keyInputFocusLost")) s->emit((void*)old.get());
  if (a) if (Signal* s = a->findsig("keyInputFocusGained")) s->emit((void*)a);
  if (Signal* s = focus_manager()->findsig("focusChanged")) s->emit((void*)old.get(), (void*)a);
  return true;
}
Actor* nearest_focus(Actor* root, Actor* cur, int dir) {
  Actor* best = nullptr;
  if (cur) {
    int key = dir == FOCUS_LEFT ? PV::LeftFocusableViewId : dir == FOCUS_RIGHT ? PV::RightFocusableViewId
            : dir == FOCUS_UP ? PV::UpFocusableViewId : dir == FOCUS_DOWN ? PV::DownFocusableViewId : -1;
    Value id = key >= 0 ? prop(cur, key) : Value();
    if (!id.none() && id.i() > 0) best = dynamic_cast<Actor*>(find_obj((uint32_t)id.i()));
  }
  if (!best) {  // nearest focusable actor in the direction, by centre distance
    Window* w = cur ? window_of(cur) : (g_app ? g_app->win.get() : nullptr);
    if (!root && !w) return nullptr;
    Vec cp = cur ? world_pos(cur) : Vec(0, 0), cs = cur ? size_of(cur) : Vec(0, 0);
    float cx = cp.v[0] + cs.v[0] / 2, cy = cp.v[1] + cs.v[1] / 2, bestD = 1e30f;
    std::vector<Actor*> order;
    find_child(root ? root : w->root.get(), [&](Actor* x) { if (x != cur && x->keyFocusable && shown(x)) order.push_back(x); return false; });
    for (Actor* x : order) {
      Vec p = world_pos(x), s = size_of(x);
      float dx = p.v[0] + s.v[0] / 2 - cx, dy = p.v[1] + s.v[1] / 2 - cy;
      bool ok = !cur || (dir == FOCUS_LEFT ? dx < 0 : dir == FOCUS_RIGHT ? dx > 0 : dir == FOCUS_UP ? dy < 0 : dir == FOCUS_DOWN ? dy > 0 : true);
      float d = (dir == FOCUS_LEFT || dir == FOCUS_RIGHT) ? std::fabs(dx) + 2 * std::fabs(dy) : std::fabs(dy) + 2 * std::fabs(dx);
      if (ok && d < bestD) { bestD = d; best = x; }
    }
    if (!cur && !order.empty() && dir == FOCUS_FORWARD) best = order.front();
  }
  return best;
}
Actor* next_focus(Actor* cur, int dir) {
  Actor* best = nearest_focus(nullptr, cur, dir);
  FocusManager* fm = focus_manager();
  if (fm->algorithm && cur) {  // nint (nint current, nint proposed, int direction, string deviceName)
    void* r = ((void* (*)(void*, void*, int, const char*))fm->algorithm)((void*)cur, (void*)best, dir, "");
    if (r) best = cast<Actor>(r);
  }
  return best;
}

Actor::~Actor() {
  for (auto& k : kids) k->parent = nullptr;
  if (g_focus == this) g_focus = nullptr;
  if (g_fm && g_fm->indicator == this) g_fm->indicator = nullptr;
  for (auto& kv : g_objects)
    if (auto d = dynamic_cast<Detector*>(kv.second)) d->attached.erase(std::remove(d->attached.begin(), d->attached.end(), this), d->attached.end());
}
