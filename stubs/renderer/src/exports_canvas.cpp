// Stand-in for the native renderer: exports of the 2D vector canvas (CanvasView, Drawable, DrawableGroup, Shape,
// Picture, Gradient, LinearGradient, RadialGradient). Nothing is drawn: canvases and groups keep their ordered
// drawables, shapes their path and paints, pictures their image and size, gradients their bounds and stops;
// dump lists them under the CanvasView's line.
#include "core.h"
#include <cmath>
#include <cstdarg>

#define P(name) CSharp_Dali_##name

static const int kViewBox = 5000;  // CanvasView.Property.VIEWBOX (a Vector2), free in DaliPropertyKey's ranges

struct Drawable : Obj {
  Ptr<Drawable> clip;
  using Obj::Obj;
};
struct Group : Drawable {
  std::vector<Ptr<Drawable>> items;
  Group() : Drawable("DrawableGroup") {}
};
struct Gradient : Obj {
  bool radial;
  float bounds[4] = {0, 0, 0, 0};  // linear: start x, y, end x, y; radial: centre x, y, radius
  std::vector<float> stops;        // runs of offset, R, G, B, A
  int spread = 0;
  explicit Gradient(bool r) : Obj(r ? "RadialGradient" : "LinearGradient"), radial(r) {}
};
struct Paint {
  bool set = false;
  Vec color;
  Ptr<Gradient> gradient;
};
struct Shape : Drawable {
  std::string path;
  Paint fill, stroke;
  int rule = -1, cap = -1, join = -1;
  float width = -1;
  std::vector<float> dash;
  Shape() : Drawable("Shape") {}
};
struct Picture : Drawable {
  std::string url;
  float size[2] = {0, 0}, natural[2] = {0, 0};
  Picture() : Drawable("Picture") {}
};
struct Canvas : Actor {
  std::vector<Ptr<Drawable>> items;
  Canvas() : Actor("CanvasView") {}
};

static void add_item(std::vector<Ptr<Drawable>>& items, void* d, const char* fn) {
  if (auto x = get<Drawable>(d, fn)) items.push_back(x);
}
static void remove_item(std::vector<Ptr<Drawable>>& items, void* d) {
  Obj* o = obj(d);
  for (size_t i = 0; i < items.size(); i++) if (items[i].get() == o) { items.erase(items.begin() + i); return; }
}

// ---- CanvasView ----------------------------------------------------------------------------------------
EXPORT void* P(CanvasView_New)() { return handle(new Canvas()); }
EXPORT int P(CanvasView_Property_VIEWBOX_get)() { return kViewBox; }
EXPORT void P(CanvasView_AddDrawable)(void* c, void* d) { if (auto x = GET(Canvas, c)) add_item(x->items, d, __func__); }
EXPORT void P(CanvasView_RemoveDrawable)(void* c, void* d) { if (auto x = GET(Canvas, c)) remove_item(x->items, d); }
EXPORT void P(CanvasView_RemoveAllDrawables)(void* c) { if (auto x = GET(Canvas, c)) x->items.clear(); }

// ---- Drawable, DrawableGroup ---------------------------------------------------------------------------
EXPORT void P(Drawable_SetClipPath)(void* d, void* clip) { auto x = GET(Drawable, d); auto c = GET(Drawable, clip); if (x && c) x->clip = c; }
EXPORT void* P(DrawableGroup_New)() { return handle(new Group()); }
EXPORT void P(DrawableGroup_AddDrawable)(void* g, void* d) { if (auto x = GET(Group, g)) add_item(x->items, d, __func__); }
EXPORT void P(DrawableGroup_RemoveDrawable)(void* g, void* d) { if (auto x = GET(Group, g)) remove_item(x->items, d); }
EXPORT void P(DrawableGroup_RemoveAllDrawables)(void* g) { if (auto x = GET(Group, g)) x->items.clear(); }

// ---- Shape: path commands append to the path text, paints replace -----------------------------------------
static void cmd(void* s, const char* fn, const char* fmt, ...) {
  Shape* x = get<Shape>(s, fn);
  if (!x) return;
  char b[160];
  va_list ap;
  va_start(ap, fmt);
  vsnprintf(b, sizeof b, fmt, ap);
  va_end(ap);
  x->path += (x->path.empty() ? "" : " ") + std::string(b);
}
EXPORT void* P(Shape_New)() { return handle(new Shape()); }
EXPORT void P(Shape_ResetPath)(void* s) { if (auto x = GET(Shape, s)) x->path.clear(); }
EXPORT void P(Shape_AddMoveTo)(void* s, float x, float y) { cmd(s, __func__, "move(%g,%g)", x, y); }
EXPORT void P(Shape_AddLineTo)(void* s, float x, float y) { cmd(s, __func__, "line(%g,%g)", x, y); }
EXPORT void P(Shape_AddCubicTo)(void* s, float c1x, float c1y, float c2x, float c2y, float x, float y) {
  cmd(s, __func__, "cubic(%g,%g %g,%g %g,%g)", c1x, c1y, c2x, c2y, x, y);
}
EXPORT void P(Shape_AddArc)(void* s, float x, float y, float r, float start, float sweep, int closed) {
  cmd(s, __func__, "arc(%g,%g r=%g from=%g sweep=%g%s)", x, y, r, start, sweep, closed ? " closed" : "");
}
EXPORT void P(Shape_AddCircle)(void* s, float cx, float cy, float rx, float ry) { cmd(s, __func__, "oval(%g,%g r=%g,%g)", cx, cy, rx, ry); }
EXPORT void P(Shape_AddRect)(void* s, float x, float y, float w, float h, float rx, float ry) {
  cmd(s, __func__, "rect(%g,%g %gx%g r=%g,%g)", x, y, w, h, rx, ry);
}
EXPORT void P(Shape_Close)(void* s) { cmd(s, __func__, "close"); }
static void color(Paint& p, void* c, const char* fn) {
  if (auto v = get<Vec>(c, fn)) { p.set = true; p.color = *v; p.gradient = Ptr<Gradient>(); }
}
static void gradient(Paint& p, void* g, const char* fn) {
  if (auto x = get<Gradient>(g, fn)) { p.set = true; p.gradient = x; }
}
EXPORT void P(Shape_SetFillColor)(void* s, void* c) { if (auto x = GET(Shape, s)) color(x->fill, c, __func__); }
EXPORT void P(Shape_SetFillGradient)(void* s, void* g) { if (auto x = GET(Shape, s)) gradient(x->fill, g, __func__); }
EXPORT void P(Shape_SetFillRule)(void* s, int rule) { if (auto x = GET(Shape, s)) x->rule = rule; }
EXPORT void P(Shape_SetStrokeColor)(void* s, void* c) { if (auto x = GET(Shape, s)) color(x->stroke, c, __func__); }
EXPORT void P(Shape_SetStrokeGradient)(void* s, void* g) { if (auto x = GET(Shape, s)) gradient(x->stroke, g, __func__); }
EXPORT void P(Shape_SetStrokeWidth)(void* s, float w) { if (auto x = GET(Shape, s)) x->width = w; }
EXPORT void P(Shape_SetStrokeCap)(void* s, int cap) { if (auto x = GET(Shape, s)) x->cap = cap; }
EXPORT void P(Shape_SetStrokeJoin)(void* s, int join) { if (auto x = GET(Shape, s)) x->join = join; }
EXPORT void P(Shape_SetStrokeDash)(void* s, const float* dash, uint32_t count) {
  if (auto x = GET(Shape, s)) x->dash.assign(dash, dash + (dash ? count : 0));
}

// ---- Picture -------------------------------------------------------------------------------------------
EXPORT void* P(Picture_New)() { return handle(new Picture()); }
EXPORT void P(Picture_Load)(void* p, const char* url) {
  auto x = GET(Picture, p);
  if (!x) return;
  x->url = str(url);
  x->natural[0] = x->natural[1] = 0;
  png_size(x->url, x->natural[0], x->natural[1]);
}
EXPORT void P(Picture_SetSize)(void* p, void* size) {
  auto x = GET(Picture, p); auto v = GET(Vec, size);
  if (x && v) { x->size[0] = v->v[0]; x->size[1] = v->v[1]; }
}

// ---- Gradients -----------------------------------------------------------------------------------------
EXPORT void* P(LinearGradient_New)() { return handle(new Gradient(false)); }
EXPORT void* P(RadialGradient_New)() { return handle(new Gradient(true)); }
EXPORT void P(LinearGradient_SetBounds)(void* g, void* start, void* end) {
  auto x = GET(Gradient, g); auto a = GET(Vec, start); auto b = GET(Vec, end);
  if (x && a && b) { x->bounds[0] = a->v[0]; x->bounds[1] = a->v[1]; x->bounds[2] = b->v[0]; x->bounds[3] = b->v[1]; }
}
EXPORT void P(RadialGradient_SetBounds)(void* g, void* center, float radius) {
  auto x = GET(Gradient, g); auto c = GET(Vec, center);
  if (x && c) { x->bounds[0] = c->v[0]; x->bounds[1] = c->v[1]; x->bounds[2] = radius; }
}
EXPORT void P(Gradient_SetColorStops)(void* g, const float* stops, uint32_t count) {
  if (auto x = GET(Gradient, g)) x->stops.assign(stops, stops + (stops ? count * 5 : 0));
}
EXPORT void P(Gradient_SetSpread)(void* g, int spread) { if (auto x = GET(Gradient, g)) x->spread = spread; }

// ---- Dump: the drawables of a canvas, one line each, indented under its actor --------------------------
static std::string hex(const float* c) {
  char b[16];
  auto q = [](float x) { return (int)std::lround(std::fmin(1.0f, std::fmax(0.0f, x)) * 255); };
  snprintf(b, sizeof b, "#%02x%02x%02x%02x", q(c[0]), q(c[1]), q(c[2]), q(c[3]));
  return b;
}
static const char* name(int v, const char* a, const char* b, const char* c) { return v == 0 ? a : v == 1 ? b : v == 2 ? c : "?"; }
static std::string paint(const Paint& p) {
  if (!p.gradient) return hex(p.color.v);
  Gradient* g = p.gradient.get();
  char b[160];
  if (g->radial) snprintf(b, sizeof b, "radial(%g,%g r=%g) stops=[", g->bounds[0], g->bounds[1], g->bounds[2]);
  else snprintf(b, sizeof b, "linear(%g,%g to %g,%g) stops=[", g->bounds[0], g->bounds[1], g->bounds[2], g->bounds[3]);
  std::string s = b;
  for (size_t i = 0; i + 4 < g->stops.size(); i += 5) {
    snprintf(b, sizeof b, "%s%g:", i ? " " : "", g->stops[i]);
    s += b + hex(&g->stops[i + 1]);
  }
  return s + "] spread=" + name(g->spread, "pad", "reflect", "repeat");
}
static void dump_drawable(Drawable* d, int depth, const std::string& prefix, std::string& out) {
  char b[160];
  std::string line = std::string(depth * 2, ' ') + prefix + d->type + " #" + std::to_string(d->id);
  if (auto s = dynamic_cast<Shape*>(d)) {
    line += " path=[" + s->path + "]";
    if (s->fill.set) line += " fill=" + paint(s->fill);
    if (s->rule >= 0) line += std::string(" rule=") + (s->rule ? "evenodd" : "winding");
    if (s->stroke.set) line += " stroke=" + paint(s->stroke);
    if (s->width >= 0) { snprintf(b, sizeof b, " width=%g", s->width); line += b; }
    if (s->cap >= 0) line += std::string(" cap=") + name(s->cap, "butt", "round", "square");
    if (s->join >= 0) line += std::string(" join=") + name(s->join, "miter", "round", "bevel");
    if (!s->dash.empty()) {
      line += " dash=[";
      for (size_t i = 0; i < s->dash.size(); i++) { snprintf(b, sizeof b, "%s%g", i ? "," : "", s->dash[i]); line += b; }
      line += "]";
    }
  } else if (auto p = dynamic_cast<Picture*>(d)) {
    snprintf(b, sizeof b, " size=(%g,%g) natural=(%g,%g)", p->size[0], p->size[1], p->natural[0], p->natural[1]);
    line += " url=" + p->url + b;
  }
  out += line + "\n";
  if (d->clip) dump_drawable(d->clip.get(), depth + 1, "clip: ", out);
  if (auto g = dynamic_cast<Group*>(d)) for (auto& k : g->items) dump_drawable(k.get(), depth + 1, "", out);
}
static void dump_canvas(Actor* a, int depth, std::string& out) {
  if (auto c = dynamic_cast<Canvas*>(a)) for (auto& d : c->items) dump_drawable(d.get(), depth, "", out);
}
static int reg = (dump_hooks().push_back(&dump_canvas), 0);
