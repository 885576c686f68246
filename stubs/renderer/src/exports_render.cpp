// Stand-in for the native renderer: exports of custom rendering and effects (Renderer, Geometry, Shader, Texture,
// TextureSet, Sampler, PropertyBuffer, NativeImageSource, Capture, BackgroundBlurEffect, GaussianBlurEffect,
// MaskEffect, StyleManager, VisualFactory). Nothing is drawn: each object keeps what is set and returns it; a
// capture completes after the next frame and fires its finished signal with an image url; dump lists the
// renderers added to an actor under its line.
#include "core.h"

#define P(name) CSharp_Dali_##name

namespace {
struct Geometry : Obj {
  std::vector<Ptr<Obj>> buffers;
  std::vector<uint16_t> indices;
  int kind = 4;  // GeometryType.Triangles
  Geometry() : Obj("Geometry") {}
};
struct Shader : Obj {
  std::string vertex, fragment;
  int hints = 0;
  Shader() : Obj("Shader") {}
};
struct Texture : Obj {
  int kind = 0, format = 0;
  uint32_t w = 0, h = 0;
  Texture() : Obj("Texture") {}
};
struct TextureSet : Obj {
  std::vector<Ptr<Obj>> textures, samplers;
  TextureSet() : Obj("TextureSet") {}
};
struct Sampler : Obj {
  int minFilter = 0, magFilter = 0, wrap[3] = {0, 0, 0};
  Sampler() : Obj("Sampler") {}
};
struct VertexBuffer : Obj {
  Map format;
  uint32_t size = 0;
  VertexBuffer() : Obj("PropertyBuffer") {}
};
struct Renderer : Obj {
  Ptr<Obj> geometry, shader, textures;
  bool visual = false;  // added by a visual of the actor, not by the application
  Renderer() : Obj("Renderer") {}
};
struct NativeImage : Obj {
  uint32_t w, h;
  std::vector<uint8_t> pixels;
  NativeImage(uint32_t width, uint32_t height) : Obj("NativeImageSource"), w(width), h(height), pixels((size_t)width * height * 4) {}
};
struct ImageUrl : Obj {
  std::string url;
  explicit ImageUrl(const std::string& u) : Obj("ImageUrl"), url(u) {}
};
struct Capture : Obj {
  Ptr<Obj> url;
  Capture() : Obj("Capture") {}
};
struct Effect : Obj {
  uint32_t radius = 0, source = 0;
  explicit Effect(const char* kind) : Obj(kind) {}
};
Obj* singleton(const char* type) {  // kept alive for the life of the library
  Obj* o = new Obj(type);
  ref(o);
  return o;
}
}  // namespace

// Renderer property indices, in the order of Tizen.UI's Internal/Renderer.cs PropertyKey; BLEND_MODE mirrors keys.h.
enum { R_DEPTH_INDEX, R_FACE_CULLING_MODE, R_BLEND_MODE, R_BLEND_EQUATION_RGB, R_BLEND_EQUATION_ALPHA,
       R_BLEND_FACTOR_SRC_RGB, R_BLEND_FACTOR_DEST_RGB, R_BLEND_FACTOR_SRC_ALPHA, R_BLEND_FACTOR_DEST_ALPHA,
       R_BLEND_COLOR, R_BLEND_PRE_MULTIPLIED_ALPHA, R_INDEX_RANGE_FIRST, R_INDEX_RANGE_COUNT, R_DEPTH_WRITE_MODE,
       R_DEPTH_FUNCTION, R_DEPTH_TEST_MODE, R_RENDER_MODE, R_STENCIL_FUNCTION, R_STENCIL_FUNCTION_MASK,
       R_STENCIL_FUNCTION_REFERENCE, R_STENCIL_MASK, R_STENCIL_OPERATION_ON_FAIL, R_STENCIL_OPERATION_ON_Z_FAIL,
       R_STENCIL_OPERATION_ON_Z_PASS };
static_assert(R_BLEND_MODE == PRenderer::BlendMode, "keys.h");

Obj* new_visual_renderer() {
  Renderer* r = new Renderer();
  r->visual = true;
  return r;
}

// ---- Renderer ------------------------------------------------------------------------------------------
EXPORT void* P(Renderer_New)(void* geometry, void* shader) {
  auto g = GET(Geometry, geometry); auto s = GET(Shader, shader);
  if (!g || !s) return nullptr;
  Renderer* r = new Renderer();
  r->geometry = g; r->shader = s;
  return handle(r);
}
EXPORT void P(Renderer_SetGeometry)(void* r, void* g) { auto x = GET(Renderer, r); auto y = GET(Geometry, g); if (x && y) x->geometry = y; }
EXPORT void P(Renderer_SetShader)(void* r, void* s) { auto x = GET(Renderer, r); auto y = GET(Shader, s); if (x && y) x->shader = y; }
EXPORT void P(Renderer_SetTextures)(void* r, void* t) { auto x = GET(Renderer, r); auto y = GET(TextureSet, t); if (x && y) x->textures = y; }
EXPORT void* P(Renderer_GetTextures)(void* r) { auto x = GET(Renderer, r); return x ? handle(x->textures.get()) : nullptr; }
EXPORT void P(Renderer_SetIndexRange)(void* r, int first, int count) {
  if (auto x = GET(Renderer, r)) { set_prop(x, R_INDEX_RANGE_FIRST, Value::I(first)); set_prop(x, R_INDEX_RANGE_COUNT, Value::I(count)); }
}
EXPORT_DELETE(P(Renderer_DeleteRenderer))
#define RKEY(NAME, I) EXPORT int P(Renderer_##NAME##Get)() { return I; }
RKEY(DepthIndex, R_DEPTH_INDEX) RKEY(FaceCullingMode, R_FACE_CULLING_MODE) RKEY(BlendMode, R_BLEND_MODE)
RKEY(BlendEquationRgb, R_BLEND_EQUATION_RGB) RKEY(BlendEquationAlpha, R_BLEND_EQUATION_ALPHA)
RKEY(BlendFactorSrcRgb, R_BLEND_FACTOR_SRC_RGB) RKEY(BlendFactorDestRgb, R_BLEND_FACTOR_DEST_RGB)
RKEY(BlendFactorSrcAlpha, R_BLEND_FACTOR_SRC_ALPHA) RKEY(BlendFactorDestAlpha, R_BLEND_FACTOR_DEST_ALPHA)
RKEY(BlendColor, R_BLEND_COLOR) RKEY(BlendPreMultipliedAlpha, R_BLEND_PRE_MULTIPLIED_ALPHA)
RKEY(IndexRangeFirst, R_INDEX_RANGE_FIRST) RKEY(IndexRangeCount, R_INDEX_RANGE_COUNT)
RKEY(DepthWriteMode, R_DEPTH_WRITE_MODE) RKEY(DepthFunction, R_DEPTH_FUNCTION) RKEY(DepthTestMode, R_DEPTH_TEST_MODE)
RKEY(RenderMode, R_RENDER_MODE) RKEY(StencilFunction, R_STENCIL_FUNCTION) RKEY(StencilFunctionMask, R_STENCIL_FUNCTION_MASK)
RKEY(StencilFunctionReference, R_STENCIL_FUNCTION_REFERENCE) RKEY(StencilMask, R_STENCIL_MASK)
RKEY(StencilOperationOnFail, R_STENCIL_OPERATION_ON_FAIL) RKEY(StencilOperationOnZFail, R_STENCIL_OPERATION_ON_Z_FAIL)
RKEY(StencilOperationOnZPass, R_STENCIL_OPERATION_ON_Z_PASS)

// ---- Geometry, Shader, PropertyBuffer --------------------------------------------------------------------
EXPORT void* P(Geometry_New)() { return handle(new Geometry()); }
EXPORT uint32_t P(Geometry_AddVertexBuffer)(void* g, void* b) {
  auto x = GET(Geometry, g); auto y = GET(VertexBuffer, b);
  if (!x || !y) return 0;
  x->buffers.push_back(Ptr<Obj>(y));
  return (uint32_t)x->buffers.size() - 1;
}
EXPORT void P(Geometry_RemoveVertexBuffer)(void* g, uint32_t i) {
  auto x = GET(Geometry, g);
  if (x && i < x->buffers.size()) x->buffers.erase(x->buffers.begin() + i);
  else if (x) fail("Geometry_RemoveVertexBuffer: index %u out of range", i);
}
EXPORT uint32_t P(Geometry_GetNumberOfVertexBuffers)(void* g) { auto x = GET(Geometry, g); return x ? (uint32_t)x->buffers.size() : 0; }
EXPORT void P(Geometry_SetIndexBuffer)(void* g, const uint16_t* indices, uint32_t count) {
  if (auto x = GET(Geometry, g)) x->indices.assign(indices, indices + (indices ? count : 0));
}
EXPORT int P(Geometry_GetType)(void* g) { auto x = GET(Geometry, g); return x ? x->kind : 0; }
EXPORT void P(Geometry_SetType)(void* g, int type) { if (auto x = GET(Geometry, g)) x->kind = type; }
EXPORT_DELETE(P(Geometry_DeleteGeometry))

EXPORT void* P(Shader_New)(const char* vertex, const char* fragment, int hints) {
  Shader* s = new Shader();
  s->vertex = str(vertex); s->fragment = str(fragment); s->hints = hints;
  return handle(s);
}
EXPORT_DELETE(P(Shader_DeleteShader))

EXPORT void* P(PropertyBuffer_New)(void* format) {
  VertexBuffer* b = new VertexBuffer();
  if (auto m = GET(Map, format)) b->format = *m;
  return handle(b);
}
EXPORT void P(PropertyBuffer_SetData)(void* b, const void* data, uint32_t size) { if (auto x = GET(VertexBuffer, b)) x->size = size; }
EXPORT uint32_t P(PropertyBuffer_GetSize)(void* b) { auto x = GET(VertexBuffer, b); return x ? x->size : 0; }
EXPORT_DELETE(P(PropertyBuffer_DeletePropertyBuffer))

// ---- Texture, TextureSet, Sampler ------------------------------------------------------------------------
EXPORT void* P(Texture_New)(int type, int format, uint32_t w, uint32_t h) {
  Texture* t = new Texture();
  t->kind = type; t->format = format; t->w = w; t->h = h;
  return handle(t);
}
EXPORT void* P(Texture_NewWithNativeImageSource)(void* source) {
  auto s = GET(NativeImage, source);
  if (!s) return nullptr;
  Texture* t = new Texture();
  t->w = s->w; t->h = s->h;
  return handle(t);
}
EXPORT void* P(Texture_NewWithTbmSurface)(void* surface) { return handle(new Texture()); }
EXPORT int P(Texture_Upload)(void* t, void* pixels) { return GET(Texture, t) != nullptr; }
EXPORT int P(Texture_Upload_Region)(void* t, void* pixels, uint32_t layer, uint32_t mipmap, uint32_t x, uint32_t y, uint32_t w, uint32_t h) {
  return GET(Texture, t) != nullptr;
}
EXPORT void P(Texture_GenerateMipmaps)(void* t) { GET(Texture, t); }
EXPORT uint32_t P(Texture_GetWidth)(void* t) { auto x = GET(Texture, t); return x ? x->w : 0; }
EXPORT uint32_t P(Texture_GetHeight)(void* t) { auto x = GET(Texture, t); return x ? x->h : 0; }
EXPORT_DELETE(P(Texture_DeleteTexture))

static void put(std::vector<Ptr<Obj>>& list, uint32_t i, Obj* o) {
  if (list.size() <= i) list.resize(i + 1);
  list[i] = Ptr<Obj>(o);
}
static void* at(std::vector<Ptr<Obj>>& list, uint32_t i) { return i < list.size() ? handle(list[i].get()) : nullptr; }
EXPORT void* P(TextureSet_New)() { return handle(new TextureSet()); }
EXPORT void P(TextureSet_SetTexture)(void* s, uint32_t i, void* t) { auto x = GET(TextureSet, s); if (x) put(x->textures, i, cast<Texture>(t)); }
EXPORT void* P(TextureSet_GetTexture)(void* s, uint32_t i) { auto x = GET(TextureSet, s); return x ? at(x->textures, i) : nullptr; }
EXPORT void P(TextureSet_SetSampler)(void* s, uint32_t i, void* t) { auto x = GET(TextureSet, s); if (x) put(x->samplers, i, cast<Sampler>(t)); }
EXPORT void* P(TextureSet_GetSampler)(void* s, uint32_t i) { auto x = GET(TextureSet, s); return x ? at(x->samplers, i) : nullptr; }
EXPORT uint32_t P(TextureSet_GetTextureCount)(void* s) { auto x = GET(TextureSet, s); return x ? (uint32_t)x->textures.size() : 0; }
EXPORT_DELETE(P(TextureSet_DeleteTextureSet))

EXPORT void* P(Sampler_New)() { return handle(new Sampler()); }
EXPORT void P(Sampler_SetFilterMode)(void* s, int min, int mag) { if (auto x = GET(Sampler, s)) { x->minFilter = min; x->magFilter = mag; } }
EXPORT void P(Sampler_SetWrapMode)(void* s, int u, int v) { if (auto x = GET(Sampler, s)) { x->wrap[0] = u; x->wrap[1] = v; } }
EXPORT void P(Sampler_SetWrapMode_3D)(void* s, int r, int ss, int t) { if (auto x = GET(Sampler, s)) { x->wrap[0] = r; x->wrap[1] = ss; x->wrap[2] = t; } }
EXPORT_DELETE(P(Sampler_DeleteSampler))

// ---- NativeImageSource: a w x h x 4 buffer; GetHandle gives the object itself (never deleted by the caller) -----
EXPORT void* P(NativeImageSource_NewHandle)(uint32_t w, uint32_t h, int depth) { return handle(new NativeImage(w, h)); }
EXPORT void* P(NativeImageSource_GetHandle)(void* wrapper) { return obj(wrapper); }
EXPORT void* P(NativeImageSource_AcquireBuffer)(void* s, int* w, int* h, int* stride) {
  auto x = GET(NativeImage, s);
  *w = x ? (int)x->w : 0; *h = x ? (int)x->h : 0; *stride = x ? (int)x->w * 4 : 0;
  return x ? x->pixels.data() : nullptr;
}
EXPORT void P(NativeImageSource_ReleaseBuffer)(void* s) { GET(NativeImage, s); }
EXPORT void P(NativeImageSource_SetSource)(void* s, void* surface) { GET(NativeImage, s); }
EXPORT_DELETE(P(NativeImageSource_Delete))

// ---- Capture: completes after the next frame (state 0; 1 when the source left the scene) -------------------
EXPORT void* P(Capture_New)() { return handle(new Capture()); }
EXPORT void P(Capture_Start4)(void* c, void* source, void* position, void* size, const char* path, void* clear) {
  auto x = GET(Capture, c); auto a = GET(Actor, source);
  if (!x || !a) return;
  Ptr<Capture> keep(x);
  Ptr<Actor> src(a);
  std::string file = str(path);
  after_frame([keep, src, file] {
    if (keep->refs <= 1) return;  // the caller let go of the capture
    keep->url = Ptr<Obj>(new ImageUrl(file.empty() ? "capture://" + std::to_string(keep->id) : file));
    if (Signal* s = keep->findsig("finished")) s->emit((void*)keep.get(), src->onScene ? 0 : 1);
  });
}
EXPORT void* P(Capture_SignalGet)(void* c) { return SIG(c, "finished"); }
EXPORT_SIGNAL_CONNECT(P(Capture_SignalConnect), P(Capture_SignalDisconnect))
EXPORT void* P(Capture_GetImageUrl)(void* c) { auto x = GET(Capture, c); return x ? handle(x->url.get()) : nullptr; }

// ---- Render effects (View.SetRenderEffect keeps the effect's type and radius, shown by the dump) ----------
EXPORT void* P(BackgroundBlurEffect_New)(uint32_t radius) { Effect* e = new Effect("BackgroundBlurEffect"); e->radius = radius; e->props[0] = Value::I((int)radius); return handle(e); }
EXPORT void* P(GaussianBlurEffect_New)(uint32_t radius) { Effect* e = new Effect("GaussianBlurEffect"); e->radius = radius; e->props[0] = Value::I((int)radius); return handle(e); }
EXPORT void* P(MaskEffect_New)(void* view) {
  auto a = GET(Actor, view);
  if (!a) return nullptr;
  Effect* e = new Effect("MaskEffect");
  e->source = a->id;
  return handle(e);
}

// ---- StyleManager (broken image urls by type), VisualFactory ----------------------------------------------
static Obj* style_manager() { static Obj* o = singleton("StyleManager"); return o; }
EXPORT void* P(StyleManager_Get)() { return handle(style_manager()); }
EXPORT void P(StyleManager_SetBrokenImageUrl)(void* m, uint32_t type, const char* url) {
  if (auto x = GET(Obj, m)) x->props[(int)type] = Value::S(str(url));
}
EXPORT_DELETE(P(StyleManager_DeleteStyleManager))
EXPORT void* P(VisualFactory_Get)() { static Obj* o = singleton("VisualFactory"); return o; }
EXPORT void P(VisualFactory_UsePreCompiledShader)(void* f) { GET(Obj, f); }

// ---- Dump: the renderers an application added to an actor ------------------------------------------------
static void dump_renderers(Actor* a, int depth, std::string& out) {
  for (auto& o : a->renderers) {
    auto r = dynamic_cast<Renderer*>(o.get());
    if (!r || r->visual) continue;
    auto g = dynamic_cast<Geometry*>(r->geometry.get());
    auto t = dynamic_cast<TextureSet*>(r->textures.get());
    char b[160];
    snprintf(b, sizeof b, "Renderer #%u geometry=(type %d, %zu buffers, %zu indices) shader=#%u textures=%zu blend=%d",
             r->id, g ? g->kind : -1, g ? g->buffers.size() : 0, g ? g->indices.size() : 0,
             r->shader ? r->shader->id : 0, t ? t->textures.size() : 0, prop(r, R_BLEND_MODE).i());
    out += std::string(depth * 2, ' ') + b + "\n";
  }
}
static int reg = (dump_hooks().push_back(&dump_renderers), 0);
