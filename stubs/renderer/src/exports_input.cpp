// Stand-in for the native renderer: exports of input (Touch, TouchPoint, Wheel), gestures (GestureDetector,
// Gesture, the tap/long-press/pan/pinch/rotation detectors, their signals and gesture fields, GestureOptions),
// keyboard focus (FocusManager, FocusChangedSignal) and frame update callbacks. Recognition, hit testing and
// focus moves live in input.cpp and scene.cpp; these entry points read and set them.
#include "core.h"
#include <algorithm>

#define P(name) CSharp_Dali_##name

// ---- Touch (touch and hover events) --------------------------------------------------------------------
static TouchPt* point(void* t, uint32_t i, const char* fn) {
  auto e = get<TouchEv>(t, fn);
  if (!e) return nullptr;
  if (i < e->pts.size()) return &e->pts[i];
  fail("%s: point %u out of range", fn, i);
  return nullptr;
}
#define PT(t, i) point(t, i, __func__)
EXPORT void* P(Touch_NewTouch)() { return new TouchEv(); }
EXPORT_DELETE(P(Touch_DeleteTouch))
EXPORT uint32_t P(Touch_GetPointCount)(void* t) { auto e = GET(TouchEv, t); return e ? (uint32_t)e->pts.size() : 0; }
EXPORT uint32_t P(Touch_GetTime)(void* t) { auto e = GET(TouchEv, t); return e ? e->time : 0; }
EXPORT int P(Touch_GetDeviceId)(void* t, uint32_t i) { auto p = PT(t, i); return p ? p->device : -1; }
EXPORT int P(Touch_GetState)(void* t, uint32_t i) { auto p = PT(t, i); return p ? p->state : TOUCH_CANCEL; }
EXPORT int P(Touch_GetMouseButton)(void* t, uint32_t i) { auto p = PT(t, i); return p ? p->button : 0; }
EXPORT void* P(Touch_GetLocalPosition)(void* t, uint32_t i) { auto p = PT(t, i); return p ? &p->local : nullptr; }
EXPORT void* P(Touch_GetScreenPosition)(void* t, uint32_t i) { auto p = PT(t, i); return p ? &p->screen : nullptr; }
EXPORT void* P(Touch_GetEllipseRadius)(void* t, uint32_t i) { auto p = PT(t, i); return p ? &p->ellipse : nullptr; }
EXPORT float P(Touch_GetRadius)(void* t, uint32_t i) { auto p = PT(t, i); return p ? p->radius : 0; }
EXPORT float P(Touch_GetPressure)(void* t, uint32_t i) { auto p = PT(t, i); return p ? p->pressure : 0; }
EXPORT void* P(Touch_GetHitActor)(void* t, uint32_t i) { auto p = PT(t, i); return p ? handle(p->hit.get()) : nullptr; }

// ---- TouchPoint (built by the app for Window.FeedTouchPoint/FeedHoverEvent) ------------------------------
EXPORT void* P(TouchPoint_NewTouchPoint)(int device, int state, float x, float y) {
  TouchPoint* p = new TouchPoint();
  p->device = device; p->state = state;
  p->screen.v[0] = p->local.v[0] = x; p->screen.v[1] = p->local.v[1] = y;
  return p;
}
EXPORT int P(TouchPoint_DeviceIdGet)(void* h) { auto p = GET(TouchPoint, h); return p ? p->device : -1; }
EXPORT void P(TouchPoint_DeviceIdSet)(void* h, int v) { if (auto p = GET(TouchPoint, h)) p->device = v; }
EXPORT int P(TouchPoint_StateGet)(void* h) { auto p = GET(TouchPoint, h); return p ? p->state : TOUCH_CANCEL; }
EXPORT void P(TouchPoint_StateSet)(void* h, int v) { if (auto p = GET(TouchPoint, h)) p->state = v; }
EXPORT void* P(TouchPoint_LocalGet)(void* h) { auto p = GET(TouchPoint, h); return p ? &p->local : nullptr; }
EXPORT void* P(TouchPoint_ScreenGet)(void* h) { auto p = GET(TouchPoint, h); return p ? &p->screen : nullptr; }
EXPORT void P(TouchPoint_LocalSet)(void* h, void* v) { auto p = GET(TouchPoint, h); auto x = GET(Vec, v); if (p && x) p->local = *x; }
EXPORT void P(TouchPoint_ScreenSet)(void* h, void* v) { auto p = GET(TouchPoint, h); auto x = GET(Vec, v); if (p && x) p->screen = *x; }
EXPORT void* P(TouchPoint_HitActorGet)(void* h) { auto p = GET(TouchPoint, h); return p ? handle(p->hit.get()) : nullptr; }
EXPORT void P(TouchPoint_HitActorSet)(void* h, void* a) { if (auto p = GET(TouchPoint, h)) p->hit = cast<Actor>(a); }

// ---- Wheel ---------------------------------------------------------------------------------------------
enum { MOD_SHIFT = 1, MOD_CTRL = 2, MOD_ALT = 4 };
EXPORT int P(Wheel_TypeGet)(void* h) { auto w = GET(WheelEv, h); return w ? w->type : 0; }
EXPORT int P(Wheel_DirectionGet)(void* h) { auto w = GET(WheelEv, h); return w ? w->direction : 0; }
EXPORT int P(Wheel_DeltaGet)(void* h) { auto w = GET(WheelEv, h); return w ? w->delta : 0; }
EXPORT uint32_t P(Wheel_ModifiersGet)(void* h) { auto w = GET(WheelEv, h); return w ? w->modifiers : 0; }
EXPORT uint32_t P(Wheel_TimeStampGet)(void* h) { auto w = GET(WheelEv, h); return w ? w->time : 0; }
EXPORT void* P(Wheel_PointGet)(void* h) { auto w = GET(WheelEv, h); return w ? &w->point : nullptr; }
EXPORT int P(Wheel_IsShiftModifier)(void* h) { auto w = GET(WheelEv, h); return w && (w->modifiers & MOD_SHIFT); }
EXPORT int P(Wheel_IsCtrlModifier)(void* h) { auto w = GET(WheelEv, h); return w && (w->modifiers & MOD_CTRL); }
EXPORT int P(Wheel_IsAltModifier)(void* h) { auto w = GET(WheelEv, h); return w && (w->modifiers & MOD_ALT); }
EXPORT_DELETE(P(Wheel_DeleteWheel))

// ---- GestureDetector and Gesture -----------------------------------------------------------------------
EXPORT void P(GestureDetector_Attach)(void* h, void* a) {
  auto d = GET(Detector, h); auto x = GET(Actor, a);
  if (d && x && !std::count(d->attached.begin(), d->attached.end(), x)) d->attached.push_back(x);
}
EXPORT void P(GestureDetector_Detach)(void* h, void* a) {
  auto d = GET(Detector, h); auto x = GET(Actor, a);
  if (!d || !x) return;
  d->attached.erase(std::remove(d->attached.begin(), d->attached.end(), x), d->attached.end());
  if (d->actor.get() == x) { d->actor = Ptr<Actor>(); d->active = false; }
}
EXPORT void P(GestureDetector_CancelAllOtherGestureDetectors)(void* h) {
  auto d = GET(Detector, h);
  if (d) for (Detector* o : all<Detector>()) if (o != d) o->active = false;
}
EXPORT int P(GestureDetector_HandleEvent)(void* h, void* a, void* t) {
  auto d = GET(Detector, h); auto x = GET(Actor, a); auto e = GET(TouchEv, t);
  return d && x && e && gesture_handle(d, x, e);
}
EXPORT_DELETE(P(GestureDetector_DeleteGestureDetector))
EXPORT int P(Gesture_StateGet)(void* g) { auto x = GET(Gesture, g); return x ? x->state : GS_CANCELLED; }
EXPORT int P(Gesture_SourceTypeGet)(void* g) { auto x = GET(Gesture, g); return x ? x->source : 0; }
EXPORT int P(Gesture_SourceDataGet)(void* g) { auto x = GET(Gesture, g); return x ? x->sourceData : 0; }
EXPORT uint32_t P(Gesture_TimeGet)(void* g) { auto x = GET(Gesture, g); return x ? x->time : 0; }
EXPORT_DELETE(P(Gesture_DeleteGesture))
#define GESTURE_VEC(NAME, FIELD) EXPORT void* NAME(void* g) { auto x = GET(Gesture, g); return x ? &x->FIELD : nullptr; }

// ---- Tap -----------------------------------------------------------------------------------------------
EXPORT void* P(TapGestureDetector_New)() { return handle(new Detector(G_TAP)); }
EXPORT void* P(TapGestureDetector_New_Taps)(uint32_t n) { Detector* d = new Detector(G_TAP); d->minTaps = d->maxTaps = n; return handle(d); }
EXPORT void* P(TapGestureDetector_DetectedSignal)(void* h) { return GET(Detector, h) ? SIG(h, "detected") : nullptr; }
EXPORT uint32_t P(TapGestureDetector_GetMinimumTapsRequired)(void* h) { auto d = GET(Detector, h); return d ? d->minTaps : 0; }
EXPORT uint32_t P(TapGestureDetector_GetMaximumTapsRequired)(void* h) { auto d = GET(Detector, h); return d ? d->maxTaps : 0; }
EXPORT void P(TapGestureDetector_SetMinimumTapsRequired)(void* h, uint32_t n) { if (auto d = GET(Detector, h)) d->minTaps = n; }
EXPORT void P(TapGestureDetector_SetMaximumTapsRequired)(void* h, uint32_t n) { if (auto d = GET(Detector, h)) d->maxTaps = n; }
EXPORT_SIGNAL_CONNECT(P(TapGestureDetectedSignal_Connect), P(TapGestureDetectedSignal_Disconnect))
EXPORT_DELETE(P(TapGestureDetectedSignal_DeleteTapGestureDetectedSignal))
EXPORT uint32_t P(TapGesture_NumberOfTapsGet)(void* g) { auto x = GET(Gesture, g); return x ? x->count : 0; }
GESTURE_VEC(P(TapGesture_ScreenPointGet), screen)
GESTURE_VEC(P(TapGesture_LocalPointGet), local)

// ---- Long press ----------------------------------------------------------------------------------------
EXPORT void* P(LongPressGestureDetector_New)() { return handle(new Detector(G_LONGPRESS)); }
EXPORT void* P(LongPressGestureDetector_DetectedSignal)(void* h) { return GET(Detector, h) ? SIG(h, "detected") : nullptr; }
EXPORT void P(LongPressGestureDetector_SetTouchesRequired)(void* h, uint32_t n) { if (auto d = GET(Detector, h)) d->minTouches = d->maxTouches = n; }
EXPORT void P(LongPressGestureDetector_SetTouchesRequired_Range)(void* h, uint32_t lo, uint32_t hi) { if (auto d = GET(Detector, h)) { d->minTouches = lo; d->maxTouches = hi; } }
EXPORT_SIGNAL_CONNECT(P(LongPressGestureDetectedSignal_Connect), P(LongPressGestureDetectedSignal_Disconnect))
EXPORT_DELETE(P(LongPressGestureDetectedSignal_DeleteLongPressGestureDetectedSignal))
EXPORT uint32_t P(LongPressGesture_NumberOfTouchesGet)(void* g) { auto x = GET(Gesture, g); return x ? x->count : 0; }
GESTURE_VEC(P(LongPressGesture_ScreenPointGet), screen)
GESTURE_VEC(P(LongPressGesture_LocalPointGet), local)

// ---- Pan -----------------------------------------------------------------------------------------------
EXPORT void* P(PanGestureDetector_New)() { return handle(new Detector(G_PAN)); }
EXPORT void* P(PanGestureDetector_DetectedSignal)(void* h) { return GET(Detector, h) ? SIG(h, "detected") : nullptr; }
EXPORT_SIGNAL_CONNECT(P(PanGestureDetector_PanGestureDetectedSignalConnect), P(PanGestureDetector_PanGestureDetectedSignalDisconnect))
EXPORT_DELETE(P(PanGestureDetector_DeletePanGestureDetectedSignal))
EXPORT void P(PanGestureDetector_AddDirection)(void* h, void* angle) { auto d = GET(Detector, h); auto a = GET(Vec, angle); if (d && a) d->angles.push_back(a->v[0]); }
EXPORT void P(PanGestureDetector_ClearAngles)(void* h) { if (auto d = GET(Detector, h)) d->angles.clear(); }
EXPORT uint32_t P(PanGestureDetector_GetMinimumTouchesRequired)(void* h) { auto d = GET(Detector, h); return d ? d->minTouches : 0; }
EXPORT uint32_t P(PanGestureDetector_GetMaximumTouchesRequired)(void* h) { auto d = GET(Detector, h); return d ? d->maxTouches : 0; }
EXPORT void P(PanGestureDetector_SetMinimumTouchesRequired)(void* h, uint32_t n) { if (auto d = GET(Detector, h)) d->minTouches = n; }
EXPORT void P(PanGestureDetector_SetMaximumTouchesRequired)(void* h, uint32_t n) { if (auto d = GET(Detector, h)) d->maxTouches = n; }
GESTURE_VEC(P(PanGestureDetector_PanGestureVelocityGet), velocity)
GESTURE_VEC(P(PanGestureDetector_PanGestureDisplacementGet), displacement)
GESTURE_VEC(P(PanGestureDetector_PanGesturePositionGet), local)
GESTURE_VEC(P(PanGestureDetector_PanGestureScreenVelocityGet), screenVelocity)
GESTURE_VEC(P(PanGestureDetector_PanGestureScreenDisplacementGet), screenDisplacement)
GESTURE_VEC(P(PanGestureDetector_PanGestureScreenPositionGet), screen)
EXPORT uint32_t P(PanGestureDetector_PanGestureNumberOfTouchesGet)(void* g) { auto x = GET(Gesture, g); return x ? x->count : 0; }

// ---- Pinch and rotation (centre point in screen and local coordinates) -----------------------------------
EXPORT void* P(PinchGesture_PinchGestureDetectorNew)() { return handle(new Detector(G_PINCH)); }
EXPORT void* P(PinchGesture_PinchGestureDetectorDetectedSignal)(void* h) { return GET(Detector, h) ? SIG(h, "detected") : nullptr; }
EXPORT_SIGNAL_CONNECT(P(PinchGesture_PinchGestureDetectedSignalConnect), P(PinchGesture_PinchGestureDetectedSignalDisconnect))
EXPORT_DELETE(P(PinchGesture_DeletePinchGestureDetectedSignal))
EXPORT float P(PinchGesture_ScaleGet)(void* g) { auto x = GET(Gesture, g); return x ? x->scale : 0; }
EXPORT float P(PinchGesture_SpeedGet)(void* g) { auto x = GET(Gesture, g); return x ? x->speed : 0; }
GESTURE_VEC(P(PinchGesture_ScreenCenterPointGet), screen)
GESTURE_VEC(P(PinchGesture_LocalCenterPointGet), local)
EXPORT void* P(RotationGesture_RotationGestureDetectorNew)() { return handle(new Detector(G_ROTATION)); }
EXPORT void* P(RotationGesture_RotationGestureDetectorDetectedSignal)(void* h) { return GET(Detector, h) ? SIG(h, "detected") : nullptr; }
EXPORT_SIGNAL_CONNECT(P(RotationGesture_RotationGestureDetectedSignalConnect), P(RotationGesture_RotationGestureDetectedSignalDisconnect))
EXPORT_DELETE(P(RotationGesture_DeleteRotationGestureDetectedSignal))
EXPORT float P(RotationGesture_RotationGet)(void* g) { auto x = GET(Gesture, g); return x ? x->rotation : 0; }
GESTURE_VEC(P(RotationGesture_ScreenCenterPointGet), screen)
GESTURE_VEC(P(RotationGesture_LocalCenterPointGet), local)

// ---- GestureOptions ------------------------------------------------------------------------------------
EXPORT void P(GestureOptions_SetDoubleTapTimeout)(uint32_t ms) { g_double_tap_ms = ms; }
EXPORT void P(GestureOptions_SetLongPressMinimumHoldingTime)(uint32_t ms) { g_long_press_ms = ms; }
EXPORT void P(GestureOptions_SetTapRecognizerTime)(uint32_t ms) { g_tap_ms = ms; }
EXPORT void P(GestureOptions_SetPinchGestureMinimumDistance)(float d) { g_pinch_distance = d; }

// ---- FocusManager --------------------------------------------------------------------------------------
EXPORT void* P(FocusManager_Get)() { return handle(focus_manager()); }
EXPORT int P(FocusManager_SetCurrentFocusActor)(void* m, void* a) { return GET(FocusManager, m) && set_focus(cast<Actor>(a)); }
EXPORT void* P(FocusManager_GetCurrentFocusActor)(void* m) { return GET(FocusManager, m) ? handle(focused()) : nullptr; }
EXPORT void P(FocusManager_ClearFocus)(void* m) { if (GET(FocusManager, m)) set_focus(nullptr); }
EXPORT void* P(FocusManager_GetNearestFocusableActor)(void* root, void* cur, int dir) {
  return handle(nearest_focus(cast<Actor>(root), cast<Actor>(cur), dir));
}
EXPORT void P(FocusManager_SetFocusIndicatorActor)(void* m, void* a) { if (auto f = GET(FocusManager, m)) f->indicator = cast<Actor>(a); }
EXPORT void P(FocusManager_EnableDefaultAlgorithm)(void* m, int on) { if (auto f = GET(FocusManager, m)) f->useDefault = on; }
EXPORT void P(FocusManager_EnableFocusIndicator)(void* m, int on) { GET(FocusManager, m); }
EXPORT void* P(FocusManager_FocusChangedSignal)(void* m) { return GET(FocusManager, m) ? SIG(m, "focusChanged") : nullptr; }
EXPORT_SIGNAL_CONNECT(P(FocusChangedSignal_Connect), P(FocusChangedSignal_Disconnect))
EXPORT_DELETE(P(FocusChangedSignal_DeleteFocusChangedSignal))

// ---- Frame update callbacks: the proxy is the callback object; actors are found by id --------------------
EXPORT void* P(FrameUpdateCallbackInterface_newFrameUpdateCallbackInterface)() { return handle(new FrameCallback()); }
EXPORT_DELETE(P(FrameUpdateCallbackInterface_DeleteFrameUpdateCallbackInterface))
EXPORT void P(FrameUpdateCallbackInterface_FrameUpdateCallbackInterfaceDirectorConnect)(void* h, void (*cb)(void*, float)) {
  if (auto f = GET(FrameCallback, h)) f->cb = cb;
}
EXPORT void P(FrameUpdateCallbackInterface_FrameCallbackInterfaceAddFrameUpdateCallback)(void* stage, void* h, void* root) {
  if (auto f = GET(FrameCallback, h)) { f->added = true; f->root = cast<Actor>(root); }
}
EXPORT void P(FrameUpdateCallbackInterface_FrameCallbackInterfaceRemoveFrameUpdateCallback)(void* stage, void* h) {
  if (auto f = GET(FrameCallback, h)) f->added = false;
}
static int proxy_get(void* proxy, uint32_t id, void* out, int idx, const char* fn) {
  Actor* a = get<FrameCallback>(proxy, fn) ? dynamic_cast<Actor*>(find_obj(id)) : nullptr;
  Vec* v = get<Vec>(out, fn);
  if (!a || !v) return 0;
  Value x = current(a, idx);
  if (idx == PV::SIZE) x = Value::V(3, size_of(a).v[0], size_of(a).v[1]);
  for (int i = 0; i < 4; i++) v->v[i] = x.f[i];
  return 1;
}
static int proxy_bake(void* proxy, uint32_t id, void* in, int idx, int n, const char* fn) {
  Actor* a = get<FrameCallback>(proxy, fn) ? dynamic_cast<Actor*>(find_obj(id)) : nullptr;
  Vec* v = get<Vec>(in, fn);
  if (!a || !v) return 0;
  set_prop(a, idx, Value::V(n, v->v[0], v->v[1], v->v[2], v->v[3]));
  return 1;
}
#define PROXY(NAME, IDX, N) \
  EXPORT int P(FrameUpdateCallbackInterface_FrameCallbackInterfaceGet##NAME)(void* p, uint32_t id, void* v) { return proxy_get(p, id, v, IDX, __func__); } \
  EXPORT int P(FrameUpdateCallbackInterface_FrameCallbackInterfaceBake##NAME)(void* p, uint32_t id, void* v) { return proxy_bake(p, id, v, IDX, N, __func__); }
PROXY(Position, PV::POSITION, 3)
PROXY(Size, PV::SIZE, 3)
PROXY(Scale, PV::SCALE, 3)
PROXY(Color, PV::COLOR, 4)
