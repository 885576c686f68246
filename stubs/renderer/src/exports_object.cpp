// Stand-in for the native renderer: exports of the object model and values (BaseHandle, Actor, ActorInternal,
// View, Handle, Property, PropertyValue, PropertyMap, vectors, pairs, Rectangle, Extents, Radian, Degree,
// Rotation, TimePeriod, AlphaFunction, property conditions/notifications, sibling order, actor/view signals).
#include "core.h"
#include <cmath>

#define P(name) CSharp_Dali_##name

// ---- BaseHandle ----------------------------------------------------------------------------------------
EXPORT_DELETE(P(BaseHandle_DeleteBaseHandle))
EXPORT void* P(BaseHandle_GetObjectPtr)(void* h) { Head* x = head(h); if (auto r = dynamic_cast<Ref*>(x)) return r->o; return x; }
EXPORT void* P(BaseHandle_GetBaseObject)(void* h) { return P(BaseHandle_GetObjectPtr)(h); }
EXPORT int P(BaseHandle_HasBody)(void* h) { Head* x = head(h); auto r = dynamic_cast<Ref*>(x); return x && (!r || r->o->refs > 0); }

// ---- Actor ---------------------------------------------------------------------------------------------
EXPORT void P(Actor_Add)(void* p, void* c) { auto a = GET(Actor, p); auto b = GET(Actor, c); if (a && b) add_child(a, b); }
EXPORT void P(Actor_Remove)(void* p, void* c) { auto a = GET(Actor, p); auto b = GET(Actor, c); if (a && b) remove_child(a, b); }
EXPORT uint32_t P(Actor_GetId)(void* h) { auto o = GET(Obj, h); return o ? o->id : 0; }
EXPORT void* P(Actor_FindChildById)(void* h, uint32_t id) {
  auto a = GET(Actor, h);
  return a ? handle(find_child(a, [&](Actor* x) { return x->id == id; })) : nullptr;
}
EXPORT void* P(Actor_FindChildByName)(void* h, const char* name) {
  auto a = GET(Actor, h);
  std::string n = str(name);
  return a ? handle(find_child(a, [&](Actor* x) { return prop(x, PV::NAME).s == n; })) : nullptr;
}
EXPORT void* P(Actor_GetLayer)(void* h) { auto a = GET(Actor, h); return a ? handle(layer_of(a)) : nullptr; }
EXPORT void* P(Actor_GetVisiblityChangedActor)() { return handle(g_visibility_actor); }
EXPORT int P(Actor_OnStage)(void* h) { auto a = GET(Actor, h); return a && a->onScene; }
EXPORT float P(Actor_GetHeightForWidth)(void* h, float w) { auto a = GET(Actor, h); return a ? height_for_width(a, w) : 0; }
EXPORT uint32_t P(Actor_AddRenderer)(void* h, void* r) {
  auto a = GET(Actor, h); auto o = GET(Obj, r);
  if (!a || !o) return 0;
  a->renderers.push_back(Ptr<Obj>(o));
  return (uint32_t)a->renderers.size() - 1;
}
EXPORT void P(Actor_RemoveRenderer)(void* h, void* r) {
  auto a = GET(Actor, h); Obj* o = obj(r);
  if (a) for (size_t i = 0; i < a->renderers.size(); i++) if (a->renderers[i].get() == o) { a->renderers.erase(a->renderers.begin() + i); break; }
}
EXPORT uint32_t P(Actor_GetRendererCount)(void* h) { auto a = GET(Actor, h); return a ? (uint32_t)a->renderers.size() : 0; }
EXPORT void* P(Actor_GetRendererAt)(void* h, uint32_t i) {
  auto a = GET(Actor, h);
  if (!a || i >= a->renderers.size()) { if (a) fail("Actor_GetRendererAt: index %u out of range", i); return nullptr; }
  return handle(a->renderers[i].get());
}
static int setp(void* h, int idx, const Value& v, const char* fn) { Obj* o = get<Obj>(h, fn); if (o) set_prop(o, idx, v); return o != nullptr; }
EXPORT int P(Actor_InternalSetPropertyFloat)(void* h, int i, float v) { return setp(h, i, Value::F(v), __func__); }
EXPORT int P(Actor_InternalSetPropertyInt)(void* h, int i, int v) { return setp(h, i, Value::I(v), __func__); }
EXPORT int P(Actor_InternalSetPropertyBool)(void* h, int i, int v) { return setp(h, i, Value::B(v), __func__); }
EXPORT int P(Actor_InternalSetPropertyString)(void* h, int i, const char* v) { return setp(h, i, Value::S(str(v)), __func__); }
static int setv(void* h, int idx, void* vec, int n, const char* fn) {
  Vec* v = get<Vec>(vec, fn);
  return v ? setp(h, idx, Value::V(n, v->v[0], v->v[1], v->v[2], v->v[3]), fn) : 0;
}
EXPORT int P(Actor_InternalSetPropertyVector2)(void* h, int i, void* v) { return setv(h, i, v, 2, __func__); }
EXPORT int P(Actor_InternalSetPropertyVector3)(void* h, int i, void* v) { return setv(h, i, v, 3, __func__); }
EXPORT int P(Actor_InternalSetPropertyVector4)(void* h, int i, void* v) { return setv(h, i, v, 4, __func__); }
static Value getp(void* h, int idx, const char* fn) { Obj* o = get<Obj>(h, fn); return o ? prop(o, idx) : Value(); }
EXPORT float P(Actor_InternalGetPropertyFloat)(void* h, int i) { return getp(h, i, __func__).num(); }
EXPORT int P(Actor_InternalGetPropertyInt)(void* h, int i) { return (int)std::lround(getp(h, i, __func__).num()); }
EXPORT int P(Actor_InternalGetPropertyBool)(void* h, int i) { return getp(h, i, __func__).b(); }
EXPORT char* P(Actor_InternalGetPropertyString)(void* h, int i) { return dupstr(getp(h, i, __func__).text()); }
static int getv(void* h, int idx, void* vec, const char* fn) {
  Vec* v = get<Vec>(vec, fn);
  Value x = getp(h, idx, fn);
  if (v) for (int i = 0; i < 4; i++) v->v[i] = x.f[i];
  return v != nullptr;
}
EXPORT int P(Actor_InternalRetrievingPropertyVector2)(void* h, int i, void* v) { return getv(h, i, v, __func__); }
EXPORT int P(Actor_InternalRetrievingPropertyVector3)(void* h, int i, void* v) { return getv(h, i, v, __func__); }
EXPORT int P(Actor_InternalRetrievingPropertyVector4)(void* h, int i, void* v) { return getv(h, i, v, __func__); }
EXPORT_DELETE(P(Actor_DeleteActor))

// ---- ActorInternal -------------------------------------------------------------------------------------
EXPORT void P(ActorInternal_SetSize)(void* h, float w, float hh) { if (auto a = GET(Actor, h)) { Value v = prop(a, PV::SIZE); v.f[0] = w; v.f[1] = hh; set_prop(a, PV::SIZE, v); } }
EXPORT void P(ActorInternal_SetPosition)(void* h, float x, float y) { if (auto a = GET(Actor, h)) { Value v = prop(a, PV::POSITION); v.f[0] = x; v.f[1] = y; set_prop(a, PV::POSITION, v); } }
EXPORT void P(ActorInternal_SetOrientationQuaternion)(void* h, void* q) {
  auto a = GET(Actor, h); auto r = GET(Vec, q);
  if (a && r) set_prop(a, PV::ORIENTATION, Value::T(T_ROT, r->v[0], r->v[1], r->v[2], r->v[3]));
}
EXPORT int P(ActorInternal_RetrieveNaturalSize)(void* h, void* out) {
  auto a = GET(Actor, h); auto v = GET(Vec, out);
  if (a && v) *v = natural_size(a);
  return a && v;
}
EXPORT int P(ActorInternal_RetrieveCurrentPropertyVector3XYZ)(void* h, int i, float* x, float* y, float* z) {
  auto o = GET(Obj, h);
  Value v = o ? current(o, i) : Value();
  *x = v.f[0]; *y = v.f[1]; *z = v.f[2];
  return o != nullptr;
}
EXPORT float P(ActorInternal_GetCurrentOpacity)(void* h) { auto a = GET(Actor, h); return a ? current(a, PV::OPACITY).num() : 0; }
EXPORT int P(ActorInternal_IsKeyboardFocusable)(void* h) { auto a = GET(Actor, h); return a && a->keyFocusable; }
EXPORT int P(ActorInternal_IsFocusableInTouch)(void* h) { auto a = GET(Actor, h); return a && a->focusableInTouch; }
EXPORT int P(ActorInternal_AreChildrenKeyBoardFocusable)(void* h) { auto a = GET(Actor, h); return a && a->focusableChildren; }
EXPORT void P(ActorInternal_SetKeyboardFocusable)(void* h, int b) { if (auto a = GET(Actor, h)) a->keyFocusable = b; }
EXPORT void P(ActorInternal_SetFocusableInTouch)(void* h, int b) { if (auto a = GET(Actor, h)) a->focusableInTouch = b; }
EXPORT void P(ActorInternal_SetKeyboardFocusableChildren)(void* h, int b) { if (auto a = GET(Actor, h)) a->focusableChildren = b; }
EXPORT void P(ActorInternal_GetTouchAreaOffset)(void* h, int* l, int* r, int* b, int* t) {
  auto a = GET(Actor, h);
  *l = a ? a->touchOffset[0] : 0; *r = a ? a->touchOffset[1] : 0; *b = a ? a->touchOffset[2] : 0; *t = a ? a->touchOffset[3] : 0;
}
EXPORT void P(ActorInternal_SetTouchAreaOffset)(void* h, int l, int r, int b, int t) {
  if (auto a = GET(Actor, h)) { a->touchOffset[0] = l; a->touchOffset[1] = r; a->touchOffset[2] = b; a->touchOffset[3] = t; }
}

// ---- View ----------------------------------------------------------------------------------------------
EXPORT void* P(View_New)() { return handle(new_actor("View")); }
EXPORT_DELETE(P(View_DeleteView))
EXPORT void P(View_ClearBackground)(void* h) { if (auto a = GET(Actor, h)) set_prop(a, PV::BACKGROUND, Value()); }
EXPORT void P(View_SetRenderEffect)(void* h, void* e) {  // kept as its type and radius, e.g. "BackgroundBlurEffect(2)"
  auto a = GET(Actor, h); Obj* o = obj(e);
  if (a && o) a->props[PV::RenderEffect] = Value::S(o->type + (o->props.count(0) ? "(" + o->props[0].text() + ")" : ""));
}
EXPORT void P(View_ClearRenderEffect)(void* h) { if (auto a = GET(Actor, h)) a->props.erase(PV::RenderEffect); }
static void action(void* h, int visual, int id, Value* attrs, const char* fn) {
  auto a = get<Actor>(h, fn);
  if (!a) return;
  if (id == ACTION_PLAY) set_visual_prop(a, visual, PImage::PlayState, Value::I(PLAY_PLAYING));
  else if (id == ACTION_PAUSE) set_visual_prop(a, visual, PImage::PlayState, Value::I(PLAY_PAUSED));
  else if (id == ACTION_STOP) set_visual_prop(a, visual, PImage::PlayState, Value::I(PLAY_STOPPED));
  else if (id == ACTION_JUMP_TO && attrs) set_visual_prop(a, visual, PImage::CurrentFrameNumber, Value::I(attrs->i()));
  else if (id == ACTION_UPDATE_PROPERTY && attrs && attrs->m) for (auto& kv : attrs->m->items) if (!kv.first.isStr) set_visual_prop(a, visual, kv.first.i, kv.second);
}
EXPORT void P(View_DoAction)(void* h, int visual, int id, void* attrs) { action(h, visual, id, cast<Value>(attrs), __func__); }
EXPORT void P(View_DoActionWithEmptyAttributes)(void* h, int visual, int id) { action(h, visual, id, nullptr, __func__); }
EXPORT void P(View_DoActionExtension)(void* h, int visual, int id, int cbId, const char* path, int type, void* cb) { GET(Actor, h); }
EXPORT void* P(View_GetVisualProperty)(void* h, int visual, int key) {
  auto o = GET(Obj, h);
  if (!o) return nullptr;
  PropRef* r = new PropRef();
  r->o = o; r->visual = visual; r->idx = key;
  return r;
}
EXPORT int P(View_HasKeyInputFocus)(void* h) { auto a = GET(Actor, h); return a && focused() == a; }
EXPORT int P(View_InternalRetrievingVisualPropertyInt)(void* h, int visual, int key, int* out) {
  auto o = GET(Obj, h);
  Value v = o ? visual_prop(o, visual, key) : Value();
  *out = v.i();
  return !v.none();
}
EXPORT int P(View_InternalRetrievingVisualPropertyVector4)(void* h, int visual, int key, void* out) {
  auto o = GET(Obj, h); auto r = GET(Vec, out);
  Value v = o ? visual_prop(o, visual, key) : Value();
  if (r) for (int i = 0; i < 4; i++) r->v[i] = v.f[i];
  return !v.none();
}
static void update_visual(void* h, int visual, int key, const Value& v, const char* fn) {
  auto a = get<Actor>(h, fn);
  if (!a) return;
  set_visual_prop(a, visual, key, v);
  if (key == PImage::URL) a->resourcePending = true;
}
EXPORT void P(View_InternalUpdateVisualPropertyInt)(void* h, int vi, int k, int v) { update_visual(h, vi, k, Value::I(v), __func__); }
EXPORT void P(View_InternalUpdateVisualPropertyBool)(void* h, int vi, int k, int v) { update_visual(h, vi, k, Value::B(v), __func__); }
EXPORT void P(View_InternalUpdateVisualPropertyFloat)(void* h, int vi, int k, float v) { update_visual(h, vi, k, Value::F(v), __func__); }
EXPORT void P(View_InternalUpdateVisualPropertyString)(void* h, int vi, int k, const char* v) { update_visual(h, vi, k, Value::S(str(v)), __func__); }
EXPORT void P(View_InternalUpdateVisualPropertyIntPair)(void* h, int vi, int k, int a, int b) {
  Array arr; arr.push(Value::I(a)); arr.push(Value::I(b));
  update_visual(h, vi, k, Value::A(arr), __func__);
}
EXPORT void P(View_InternalUpdateVisualPropertyStringPair)(void* h, int vi, int k, const char* a, const char* b) {
  Array arr; arr.push(Value::S(str(a))); arr.push(Value::S(str(b)));
  update_visual(h, vi, k, Value::A(arr), __func__);
}
EXPORT void* P(View_ResourceReadySignal)(void* h) { return SIG(h, "resourceReady"); }

// ---- Handle --------------------------------------------------------------------------------------------
EXPORT void P(Handle_SetProperty)(void* h, int i, void* v) { auto o = GET(Obj, h); Value* x = cast<Value>(v); if (o) set_prop(o, i, x ? *x : Value()); }
EXPORT void* P(Handle_GetProperty)(void* h, int i) { auto o = GET(Obj, h); return o ? new Value(prop(o, i)) : nullptr; }
EXPORT int P(Handle_GetPropertyType)(void* h, int i) { auto o = GET(Obj, h); return o ? prop_type(o, i) : T_NONE; }
EXPORT int P(Handle_RegisterProperty)(void* h, const char* name, void* v) {
  auto o = GET(Obj, h); Value* x = cast<Value>(v);
  return o ? register_prop(o, str(name), x ? *x : Value()) : -1;
}
// Property notifications: NotifySignal fires when the watched property moved by at least the step.
struct Notification : Obj { Ptr<Obj> target; int idx = 0; float step = 0; Value last; bool on = true; int mode = 0; Notification() : Obj("PropertyNotification") {} };
static void notifications_tick() {
  for (Notification* n : all<Notification>()) {
    if (!n->on || !n->target || n->target->refs <= 0) continue;
    Value v = current(n->target.get(), n->idx);
    float d = 0;
    for (int i = 0; i < 4; i++) d = std::fmax(d, std::fabs(v.f[i] - n->last.f[i]));
    if (d < n->step || d == 0) continue;
    n->last = v;
    Ptr<Notification> keep(n);
    if (Signal* s = n->findsig("notify")) s->emit((void*)n);
  }
}
static int reg_notifications = (frame_hooks().push_back(&notifications_tick), 0);
EXPORT void* P(Handle_AddPropertyNotification)(void* h, int i, void* cond) {
  auto o = GET(Obj, h); auto c = GET(Vec, cond);
  if (!o || !c) return nullptr;
  Notification* n = new Notification();
  n->target = o; n->idx = i; n->step = c->v[0]; n->last = current(o, i);
  return handle(n);
}
EXPORT void P(Handle_RemovePropertyNotification)(void* h, void* n) { if (auto x = cast<Notification>(n)) x->on = false; }
EXPORT void* P(PropertyNotification_NotifySignal)(void* n) { return SIG(n, "notify"); }
EXPORT void P(PropertyNotification_SetNotifyMode)(void* n, int mode) { if (auto x = GET(Notification, n)) x->mode = mode; }
EXPORT_DELETE(P(PropertyNotification_DeletePropertyNotification))
EXPORT void* P(PropertyCondition_StepCondition)(float step) { return new Vec(step, 0); }
EXPORT_DELETE(P(PropertyCondition_DeletePropertyCondition))

// ---- Property (names, arrays) ---------------------------------------------------------------------------
EXPORT void* P(Property_NewProperty)(void* h, const char* name) {
  // A view's box shadow is reached by name: keys of its SHADOW visual, the shadow View.SetShadow sets.
  static const std::map<std::string, int> shadow = {{"boxShadowBlurRadius", PVisual::BlurRadius},
    {"boxShadowOpacity", PVisual::Opacity}, {"boxShadowOffset", PVisual::TransformOffset}};
  auto o = GET(Obj, h);
  PropRef* r = new PropRef();
  auto s = shadow.find(str(name));
  if (o && dynamic_cast<Actor*>(o) && s != shadow.end()) { r->o = o; r->visual = PV::SHADOW; r->idx = s->second; }
  else if (o) { r->o = o; r->idx = prop_index(o, str(name)); }
  return r;
}
EXPORT int P(Property_PropertyIndexGet)(void* p) { auto r = GET(PropRef, p); return r ? r->idx : -1; }
EXPORT_DELETE(P(Property_DeleteProperty))
EXPORT void* P(Property_NewPropertyArray)() { return new Array(); }
EXPORT void P(Property_ArrayPushBack)(void* a, void* v) { auto arr = GET(Array, a); auto x = GET(Value, v); if (arr && x) arr->push(*x); }
EXPORT void* P(Property_ArrayGetElementAt)(void* a, uint32_t i) {
  auto arr = GET(Array, a);
  if (arr && i < arr->items.size()) return &arr->items[i];
  fail("Property_ArrayGetElementAt: index %u out of range", i);
  return nullptr;
}
EXPORT uint32_t P(Property_ArrayCount)(void* a) { auto arr = GET(Array, a); return arr ? (uint32_t)arr->items.size() : 0; }
EXPORT_DELETE(P(Property_DeletePropertyArray))
EXPORT_DELETE(P(Property_DeletePropertyKey))

// ---- PropertyValue -------------------------------------------------------------------------------------
EXPORT void* P(PropertyValue_NewPropertyValue)() { return new Value(); }
EXPORT void* P(PropertyValue_NewPropertyValue_Int)(int v) { return new Value(Value::I(v)); }
EXPORT void* P(PropertyValue_NewPropertyValue_Float)(float v) { return new Value(Value::F(v)); }
EXPORT void* P(PropertyValue_NewPropertyValue_Bool)(int v) { return new Value(Value::B(v)); }
EXPORT void* P(PropertyValue_NewPropertyValueString)(const char* s) { return new Value(Value::S(str(s))); }
EXPORT void* P(PropertyValue_NewPropertyValueVector2Componentwise)(float x, float y) { return new Value(Value::V(2, x, y)); }
EXPORT void* P(PropertyValue_NewPropertyValueVector3Componentwise)(float x, float y, float z) { return new Value(Value::V(3, x, y, z)); }
EXPORT void* P(PropertyValue_NewPropertyValueVector4Componentwise)(float x, float y, float z, float w) { return new Value(Value::V(4, x, y, z, w)); }
EXPORT void* P(PropertyValue_NewPropertyValueMap)(void* m) { auto x = GET(Map, m); return new Value(x ? Value::M(*x) : Value()); }
EXPORT void* P(PropertyValue_NewPropertyValueArray)(void* a) { auto x = GET(Array, a); return new Value(x ? Value::A(*x) : Value()); }
static void* vec_value(void* p, int type, const char* fn) { auto v = get<Vec>(p, fn); return new Value(v ? Value::T(type, v->v[0], v->v[1], v->v[2], v->v[3]) : Value()); }
EXPORT void* P(PropertyValue_NewPropertyValueRect)(void* r) { return vec_value(r, T_RECT, __func__); }
EXPORT void* P(PropertyValue_NewPropertyValueExtents)(void* e) { return vec_value(e, T_EXTENTS, __func__); }
EXPORT void* P(PropertyValue_NewPropertyValueQuaternion)(void* q) { return vec_value(q, T_ROT, __func__); }
// One entry for the (out int) and (out float) overloads: the caller asks for the type the value holds.
EXPORT void P(PropertyValue_PropertyValueGet)(void* p, void* out) {
  auto v = GET(Value, p);
  if (!v) return;
  if (v->t == T_FLOAT) *(float*)out = v->f[0];
  else *(int*)out = v->i();
}
EXPORT void P(PropertyValue_GetString)(void* p, char** out) { auto v = GET(Value, p); *out = dupstr(v ? v->text() : ""); }
EXPORT int P(PropertyValue_GetVector4)(void* p, void* out) {
  auto v = GET(Value, p); auto r = GET(Vec, out);
  if (v && r) for (int i = 0; i < 4; i++) r->v[i] = v->f[i];
  return v && r;
}
EXPORT void P(PropertyValue_GetMap)(void* p, void* out) { auto v = GET(Value, p); auto m = GET(Map, out); if (v && m) *m = v->m ? *v->m : Map(); }
EXPORT void P(PropertyValue_GetArray)(void* p, void* out) { auto v = GET(Value, p); auto a = GET(Array, out); if (v && a) *a = v->a ? *v->a : Array(); }
EXPORT void P(PropertyValue_GetExtents)(void* p, void* out) { auto v = GET(Value, p); auto e = GET(Vec, out); if (v && e) for (int i = 0; i < 4; i++) e->v[i] = v->f[i]; }
EXPORT int P(PropertyValue_PropertyValueGetType)(void* p) { auto v = GET(Value, p); return v ? v->t : T_NONE; }
EXPORT_DELETE(P(PropertyValue_DeletePropertyValue))

// ---- PropertyMap (overloads with distinct entry points, see README) --------------------------------------
EXPORT void* P(PropertyMap_NewPropertyMap)() { return new Map(); }
EXPORT_DELETE(P(PropertyMap_DeletePropertyMap))
#define MAP_SETTERS(NAME, KEYT, KEYV)                                                                                          \
  EXPORT void P(PropertyMap_##NAME##_Int)(void* m, KEYT k, int v) { if (auto x = GET(Map, m)) x->set(KEYV, Value::I(v)); }          \
  EXPORT void P(PropertyMap_##NAME##_Bool)(void* m, KEYT k, int v) { if (auto x = GET(Map, m)) x->set(KEYV, Value::B(v)); }         \
  EXPORT void P(PropertyMap_##NAME##_Float)(void* m, KEYT k, float v) { if (auto x = GET(Map, m)) x->set(KEYV, Value::F(v)); }      \
  EXPORT void P(PropertyMap_##NAME##_String)(void* m, KEYT k, const char* v) { if (auto x = GET(Map, m)) x->set(KEYV, Value::S(str(v))); } \
  EXPORT void P(PropertyMap_##NAME##_Value)(void* m, KEYT k, void* v) { auto x = GET(Map, m); auto y = GET(Value, v); if (x && y) x->set(KEYV, *y); } \
  EXPORT void P(PropertyMap_##NAME##_Vector2)(void* m, KEYT k, float a, float b) { if (auto x = GET(Map, m)) x->set(KEYV, Value::V(2, a, b)); } \
  EXPORT void P(PropertyMap_##NAME##_Vector3)(void* m, KEYT k, float a, float b, float c) { if (auto x = GET(Map, m)) x->set(KEYV, Value::V(3, a, b, c)); } \
  EXPORT void P(PropertyMap_##NAME##_Vector4)(void* m, KEYT k, float a, float b, float c, float d) { if (auto x = GET(Map, m)) x->set(KEYV, Value::V(4, a, b, c, d)); }
MAP_SETTERS(Insert, int, k)
MAP_SETTERS(InsertStringKey, const char*, str(k))
MAP_SETTERS(SetValueIntKey, int, k)
MAP_SETTERS(SetValueStringKey, const char*, str(k))
EXPORT void P(PropertyMap_Remove_Int)(void* m, int k) { if (auto x = GET(Map, m)) x->remove(k); }
EXPORT void P(PropertyMap_Remove_String)(void* m, const char* k) { if (auto x = GET(Map, m)) x->remove(str(k)); }
EXPORT void* P(PropertyMap_Find_Int)(void* m, int k) { auto x = GET(Map, m); return x ? x->find(k) : nullptr; }
EXPORT void* P(PropertyMap_Find_String)(void* m, const char* k) { auto x = GET(Map, m); return x ? x->find(str(k)) : nullptr; }
EXPORT uint32_t P(PropertyMap_Count)(void* m) { auto x = GET(Map, m); return x ? (uint32_t)x->items.size() : 0; }
static std::pair<Key, Value>* at(void* m, uint32_t pos, const char* fn) {
  auto x = get<Map>(m, fn);
  if (!x) return nullptr;
  for (auto& kv : x->items) if (pos-- == 0) return &kv;
  fail("%s: position out of range", fn);
  return nullptr;
}
EXPORT char* P(PropertyMap_GetKey)(void* m, uint32_t pos) {
  auto kv = at(m, pos, __func__);
  return dupstr(!kv ? "" : kv->first.isStr ? kv->first.s : std::to_string(kv->first.i));
}
EXPORT void* P(PropertyMap_GetValue)(void* m, uint32_t pos) { auto kv = at(m, pos, __func__); return kv ? &kv->second : nullptr; }

// ---- Vectors, pairs and small value types --------------------------------------------------------------
EXPORT void* P(Vector2_NewVector2)() { return new Vec(); }
EXPORT void* P(Vector3_NewVector3)() { return new Vec(); }
EXPORT void* P(Vector4_NewVector4)() { return new Vec(); }
EXPORT_DELETE(P(Vector2_DeleteVector2))
EXPORT_DELETE(P(Vector3_DeleteVector3))
EXPORT_DELETE(P(Vector4_DeleteVector4))
EXPORT_VEC_GET(P(Vector2_XGet), 0) EXPORT_VEC_GET(P(Vector2_YGet), 1)
EXPORT_VEC_SET(P(Vector2_XSet), 0) EXPORT_VEC_SET(P(Vector2_YSet), 1)
EXPORT_VEC_GET(P(Vector3_XGet), 0) EXPORT_VEC_GET(P(Vector3_YGet), 1) EXPORT_VEC_GET(P(Vector3_ZGet), 2)
EXPORT_VEC_GET(P(Vector3_WidthGet), 0) EXPORT_VEC_GET(P(Vector3_HeightGet), 1)
EXPORT_VEC_SET(P(Vector3_XSet), 0) EXPORT_VEC_SET(P(Vector3_YSet), 1) EXPORT_VEC_SET(P(Vector3_ZSet), 2)
EXPORT_VEC_SET(P(Vector3_WidthSet), 0) EXPORT_VEC_SET(P(Vector3_HeightSet), 1)
EXPORT_VEC_GET(P(Vector4_XGet), 0) EXPORT_VEC_GET(P(Vector4_YGet), 1) EXPORT_VEC_GET(P(Vector4_ZGet), 2) EXPORT_VEC_GET(P(Vector4_WGet), 3)
EXPORT_VEC_GET(P(Vector4_RGet), 0) EXPORT_VEC_GET(P(Vector4_GGet), 1) EXPORT_VEC_GET(P(Vector4_BGet), 2) EXPORT_VEC_GET(P(Vector4_AGet), 3)
EXPORT_VEC_SET(P(Vector4_XSet), 0) EXPORT_VEC_SET(P(Vector4_YSet), 1) EXPORT_VEC_SET(P(Vector4_ZSet), 2) EXPORT_VEC_SET(P(Vector4_WSet), 3)
static float comp(void* p, int i, const char* fn) { auto v = get<Vec>(p, fn); return v ? v->v[i] : 0; }
EXPORT void* P(Uint16Pair_NewUint16Pair)(uint32_t w, uint32_t h) { return new Vec((float)w, (float)h); }
EXPORT uint32_t P(Uint16Pair_GetWidth)(void* p) { return (uint32_t)comp(p, 0, __func__); }
EXPORT uint32_t P(Uint16Pair_GetHeight)(void* p) { return (uint32_t)comp(p, 1, __func__); }
EXPORT uint32_t P(Uint16Pair_GetX)(void* p) { return (uint32_t)comp(p, 0, __func__); }
EXPORT uint32_t P(Uint16Pair_GetY)(void* p) { return (uint32_t)comp(p, 1, __func__); }
EXPORT_DELETE(P(Uint16Pair_DeleteUint16Pair))
EXPORT void* P(Int32Pair_NewInt32Pair)(int x, int y) { return new Vec((float)x, (float)y); }
EXPORT int P(Int32Pair_GetX)(void* p) { return (int)comp(p, 0, __func__); }
EXPORT int P(Int32Pair_GetY)(void* p) { return (int)comp(p, 1, __func__); }
EXPORT_DELETE(P(Int32Pair_DeleteInt32Pair))
EXPORT void* P(Rectangle_NewRectangle)(int x, int y, int w, int h) { return new Vec((float)x, (float)y, (float)w, (float)h); }
EXPORT_DELETE(P(Rectangle_DeleteRectangle))
EXPORT void* P(Extents_NewExtents)() { return new Vec(); }
EXPORT void* P(Extents_NewExtents_Values)(uint16_t s, uint16_t e, uint16_t t, uint16_t b) { return new Vec(s, e, t, b); }
EXPORT uint16_t P(Extents_StartGet)(void* p) { return (uint16_t)comp(p, 0, __func__); }
EXPORT uint16_t P(Extents_EndGet)(void* p) { return (uint16_t)comp(p, 1, __func__); }
EXPORT uint16_t P(Extents_TopGet)(void* p) { return (uint16_t)comp(p, 2, __func__); }
EXPORT uint16_t P(Extents_BottomGet)(void* p) { return (uint16_t)comp(p, 3, __func__); }
EXPORT_DELETE(P(Extents_DeleteExtents))
EXPORT void* P(Radian_NewRadian)(float r) { return new Vec(r, 0); }
EXPORT_DELETE(P(Radian_DeleteRadian))
EXPORT void* P(Degree_NewDegree)(float d) { return new Vec(d, 0); }
EXPORT_DELETE(P(Degree_DeleteDegree))
EXPORT void* P(Rotation_NewRotation)(void* angle, void* axis) {
  auto a = GET(Vec, angle); auto x = GET(Vec, axis);
  Vec* q = new Vec(0, 0, 0, 1);
  if (a && x) quat_from_axis(a->v[0], x->v[0], x->v[1], x->v[2], q->v);
  return q;
}
EXPORT void* P(Rotation_MultiplyQuaternion)(void* a, void* b) {
  auto x = GET(Vec, a); auto y = GET(Vec, b);
  Vec* q = new Vec(0, 0, 0, 1);
  if (x && y) quat_mul(x->v, y->v, q->v);
  return q;
}
EXPORT_DELETE(P(Rotation_DeleteRotation))
EXPORT void* P(TimePeriod_NewTimePeriod)(float delay, float dur) { return new Vec(delay, dur); }
EXPORT_DELETE(P(TimePeriod_DeleteTimePeriod))
EXPORT void* P(AlphaFunction_NewAlphaFunction_Builtin)(int id) { Alpha* a = new Alpha(); a->builtin = id; return a; }
EXPORT void* P(AlphaFunction_NewAlphaFunction_User)(float (*f)(float)) { Alpha* a = new Alpha(); a->user = f; return a; }
EXPORT void* P(AlphaFunction_NewAlphaFunction_Bezier)(void* p1, void* p2) {
  auto x = GET(Vec, p1); auto y = GET(Vec, p2);
  Alpha* a = new Alpha();
  a->bezier = true;
  if (x && y) { a->p[0] = x->v[0]; a->p[1] = x->v[1]; a->p[2] = y->v[0]; a->p[3] = y->v[1]; }
  return a;
}
EXPORT_DELETE(P(AlphaFunction_DeleteAlphaFunction))
EXPORT_DELETE(P(KeyFrames_DeleteKeyFrames))
EXPORT_DELETE(P(VectorUnsignedChar_DeleteVectorUnsignedChar))

// ---- Sibling order and the focus algorithm ---------------------------------------------------------------
EXPORT void P(NDalic_Raise)(void* h) { if (auto a = GET(Actor, h)) reorder(a, RAISE, nullptr); }
EXPORT void P(NDalic_Lower)(void* h) { if (auto a = GET(Actor, h)) reorder(a, LOWER, nullptr); }
EXPORT void P(NDalic_RaiseToTop)(void* h) { if (auto a = GET(Actor, h)) reorder(a, TOP, nullptr); }
EXPORT void P(NDalic_LowerToBottom)(void* h) { if (auto a = GET(Actor, h)) reorder(a, BOTTOM, nullptr); }
EXPORT void P(NDalic_RaiseAbove)(void* h, void* t) { auto a = GET(Actor, h); auto b = GET(Actor, t); if (a && b) reorder(a, ABOVE, b); }
EXPORT void P(NDalic_LowerBelow)(void* h, void* t) { auto a = GET(Actor, h); auto b = GET(Actor, t); if (a && b) reorder(a, BELOW, b); }
EXPORT void P(NDalic_SetCustomAlgorithm)(void* fm, void* algo) {
  auto m = GET(FocusManager, fm);
  auto c = cast<CustomAlgorithm>(algo);
  if (m) m->algorithm = c ? c->cb : nullptr;
}
EXPORT void* P(CustomAlgorithmInterface_NewCustomAlgorithmInterface)() { return new CustomAlgorithm(); }
EXPORT void P(CustomAlgorithmInterface_DirectorConnect)(void* h, void* cb) {
  if (auto c = GET(CustomAlgorithm, h)) c->cb = cb;
}
EXPORT_DELETE(P(CustomAlgorithmInterface_DeleteCustomAlgorithmInterface))

// ---- Actor and view signals (callbacks get the actor pointer) ------------------------------------------------
EXPORT_OBJ_SIGNAL(P(ActorSignal_OnSceneConnect), P(ActorSignal_OnSceneDisconnect), "onScene")
EXPORT_OBJ_SIGNAL(P(ActorSignal_OffSceneConnect), P(ActorSignal_OffSceneDisconnect), "offScene")
EXPORT_OBJ_SIGNAL(P(ActorSignal_OnRelayoutConnect), P(ActorSignal_OnRelayoutDisconnect), "relayout")
EXPORT_OBJ_SIGNAL(P(ActorSignal_TouchConnect), P(ActorSignal_TouchDisconnect), "touch")
EXPORT_OBJ_SIGNAL(P(ActorSignal_InterceptTouchConnect), P(ActorSignal_InterceptTouchDisconnect), "interceptTouch")
EXPORT_OBJ_SIGNAL(P(ActorSignal_HitTestResultConnect), P(ActorSignal_HitTestResultDisconnect), "hitTest")
EXPORT_OBJ_SIGNAL(P(ActorSignal_HoveredConnect), P(ActorSignal_HoveredDisconnect), "hover")
EXPORT_OBJ_SIGNAL(P(ActorSignal_WheelEventConnect), P(ActorSignal_WheelEventDisconnect), "wheel")
EXPORT_OBJ_SIGNAL(P(ActorSignal_InterceptWheelConnect), P(ActorSignal_InterceptWheelDisconnect), "interceptWheel")
EXPORT_OBJ_SIGNAL(P(ActorSignal_VisibilityChangedConnect), P(ActorSignal_VisibilityChangedDisconnect), "visibilityChanged")
EXPORT_OBJ_SIGNAL(P(ActorSignal_AggregatedVisibilityChangedConnect), P(ActorSignal_AggregatedVisibilityChangedDisconnect), "aggregatedVisibilityChanged")
EXPORT_OBJ_SIGNAL(P(ActorSignal_LayoutDirectionChangedConnect), P(ActorSignal_LayoutDirectionChangedDisconnect), "layoutDirectionChanged")
EXPORT_OBJ_SIGNAL(P(ViewSignal_KeyEventConnect), P(ViewSignal_KeyEventDisconnect), "keyEvent")
EXPORT_OBJ_SIGNAL(P(ViewSignal_KeyInputFocusGainedConnect), P(ViewSignal_KeyInputFocusGainedDisconnect), "keyInputFocusGained")
EXPORT_OBJ_SIGNAL(P(ViewSignal_KeyInputFocusLostConnect), P(ViewSignal_KeyInputFocusLostDisconnect), "keyInputFocusLost")
EXPORT_OBJ_SIGNAL(P(ViewSignal_ResourceReadyConnect), P(ViewSignal_ResourceReadyDisconnect), "resourceReady")
EXPORT_SIGNAL_CONNECT(P(ViewResourceReadySignal_Connect), P(ViewResourceReadySignal_Disconnect))
