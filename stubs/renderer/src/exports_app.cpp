// Stand-in for the native renderer: exports of the application and its loop (NDalicPINVOKE application entries,
// DaliApp, ApplicationSignal, Window, WindowInternal, Stage, Layer, window signals, Key (key events),
// ProcessorController, Timer, Animation).
#include "core.h"

#define P(name) CSharp_Dali_##name

// ---- Application ---------------------------------------------------------------------------------------
static bool g_geometry_touch = true;
static void* make_app(int mode, void* rect) {  // rect (x, y, w, h); empty = default window geometry
  auto r = cast<Vec>(rect);
  App* a = r ? new_app((int)r->v[2], (int)r->v[3], (int)r->v[0], (int)r->v[1]) : new_app(0, 0, 0, 0);
  a->win->transparent = mode == WINDOW_TRANSPARENT;
  return handle(a);
}
EXPORT void* P(ApplicationNewManual4)(int argc, const char* argv, const char* style, int mode) { return make_app(mode, nullptr); }
EXPORT void* P(ApplicationNewWithWindowSizePosition)(int argc, const char* argv, const char* style, int mode, void* rect) { return make_app(mode, rect); }
EXPORT void* P(DaliApp_New)(int argc, const char* argv, const char* style, int mode, void* rect, int useTask) { return make_app(mode, rect); }
EXPORT void P(ApplicationMainLoop)(void* h) { if (auto a = GET(App, h)) run_loop(a); }
EXPORT void* P(ApplicationInitSignal)(void* h) { return SIG(h, "init"); }
EXPORT void* P(ApplicationTerminateSignal)(void* h) { return SIG(h, "terminate"); }
EXPORT void* P(ApplicationPauseSignal)(void* h) { return SIG(h, "pause"); }
EXPORT void* P(ApplicationResumeSignal)(void* h) { return SIG(h, "resume"); }
EXPORT void* P(ApplicationResetSignal)(void* h) { return SIG(h, "reset"); }
EXPORT void* P(ApplicationLanguageChangedSignal)(void* h) { return SIG(h, "language"); }
EXPORT void* P(ApplicationRegionChangedSignal)(void* h) { return SIG(h, "region"); }
EXPORT void* P(ApplicationAppControlSignal)(void* h) { return SIG(h, "appControl"); }
EXPORT void* P(ApplicationLowBatterySignal)(void* h) { return SIG(h, "lowBattery"); }
EXPORT void* P(ApplicationLowMemorySignal)(void* h) { return SIG(h, "lowMemory"); }
EXPORT void* P(ApplicationDeviceOrientationChangedSignal)(void* h) { return SIG(h, "orientation"); }
EXPORT_SIGNAL_CONNECT(P(ApplicationSignal_Connect), P(ApplicationSignal_Disconnect))
EXPORT void P(ApplicationSignal_DeleteApplicationSignal)(void*) {}
EXPORT void* P(DaliApp_GetWindow)(void* h) { auto a = GET(App, h); return a ? handle(a->win.get()) : nullptr; }
EXPORT char* P(DaliApp_GetLanguage)(void* h) { auto a = GET(App, h); return dupstr(a ? a->language : ""); }
EXPORT char* P(DaliApp_GetRegion)(void* h) { auto a = GET(App, h); return dupstr(a ? a->region : ""); }
EXPORT void P(DaliApp_SetApplicationLocale)(void* h, const char* locale) { if (auto a = GET(App, h)) a->language = str(locale); }
EXPORT void P(DaliApp_Quit)(void* h) { quit_loop(); }
EXPORT_DELETE(P(DaliApp_DeleteApplication))
EXPORT void P(DaliApp_SetGeometryTouch)(int on) { g_geometry_touch = on; }

// ---- Window --------------------------------------------------------------------------------------------
#define WIN(h) auto w = GET(Window, h); if (!w) return
EXPORT void* P(Window_New)(void* surface, const char* name, int translucent) { return handle(new_window(str(name), translucent)); }
EXPORT_DELETE(P(Window_DeleteWindow))
EXPORT void P(Window_Show)(void* h) { WIN(h); window_show(w, true); }
EXPORT void P(Window_Hide)(void* h) { WIN(h); window_show(w, false); }
EXPORT void P(Window_Raise)(void* h) { GET(Window, h); }
EXPORT void P(Window_Lower)(void* h) { GET(Window, h); }
EXPORT void P(Window_Activate)(void* h) {
  WIN(h);
  if (w->focused) return;
  w->focused = true;
  if (Signal* s = w->findsig("focus")) s->emit((void*)w, 1);
}
EXPORT void P(Window_RequestMoveToServer)(void* h) { GET(Window, h); }
EXPORT void P(Window_RequestResizeToServer)(void* h, int direction) { GET(Window, h); }
EXPORT int P(Window_IsVisible)(void* h) { auto w = GET(Window, h); return w && w->visible; }
EXPORT int P(Window_IsMaximized)(void* h) { auto w = GET(Window, h); return w && w->maximized; }
EXPORT int P(Window_IsMinimized)(void* h) { auto w = GET(Window, h); return w && w->minimized; }
EXPORT int P(Window_IsModal)(void* h) { auto w = GET(Window, h); return w && w->modal; }
EXPORT int P(Window_IsAlwaysOnTop)(void* h) { auto w = GET(Window, h); return w && w->alwaysOnTop; }
EXPORT void P(Window_Maximize)(void* h, int b) { WIN(h); w->maximized = b; }
EXPORT void P(Window_Minimize)(void* h, int b) { WIN(h); w->minimized = b; }
EXPORT void P(Window_SetModal)(void* h, int b) { WIN(h); w->modal = b; }
EXPORT void P(Window_SetAlwaysOnTop)(void* h, int b) { WIN(h); w->alwaysOnTop = b; }
EXPORT void P(Window_SetTransparency)(void* h, int b) { WIN(h); w->transparent = b; }
EXPORT void P(Window_Add)(void* h, void* l) { WIN(h); if (auto a = GET(Actor, l)) add_child(w->root.get(), a); }
EXPORT void P(Window_Remove)(void* h, void* l) { WIN(h); if (auto a = GET(Actor, l)) remove_child(w->root.get(), a); }
EXPORT void* P(Window_GetRootLayer)(void* h) { auto w = GET(Window, h); return w ? handle(w->root.get()) : nullptr; }
EXPORT void* P(Window_Get)(void* h) {
  Obj* o = obj(h);
  if (auto w = dynamic_cast<Window*>(o)) return handle(w);
  auto a = GET(Actor, h);
  return a ? handle(window_of(a)) : nullptr;
}
EXPORT void* P(Window_GetSize)(void* h) { auto w = GET(Window, h); return w ? new Vec((float)w->w, (float)w->h) : nullptr; }
EXPORT void P(Window_SetSize)(void* h, void* s) { WIN(h); if (auto v = GET(Vec, s)) window_resize(w, (int)v->v[0], (int)v->v[1]); }
EXPORT void P(Window_SetMaximumSize)(void* h, void* s) { GET(Window, h); }
EXPORT void P(Window_SetMimimumSize)(void* h, void* s) { GET(Window, h); }
EXPORT void* P(Window_GetPosition)(void* h) { auto w = GET(Window, h); return w ? new Vec((float)w->x, (float)w->y) : nullptr; }
EXPORT void P(Window_SetPosition)(void* h, void* p) { WIN(h); if (auto v = GET(Vec, p)) window_move(w, (int)v->v[0], (int)v->v[1]); }
EXPORT void P(Window_SetPositionSize)(void* h, void* r) {
  WIN(h);
  auto v = GET(Vec, r);
  if (!v) return;
  window_move(w, (int)v->v[0], (int)v->v[1]);
  window_resize(w, (int)v->v[2], (int)v->v[3]);
}
EXPORT void P(Window_SetInputRegion)(void* h, void* r) {
  WIN(h);
  if (auto v = GET(Vec, r)) { for (int i = 0; i < 4; i++) w->input[i] = (int)v->v[i]; w->hasInput = true; }
}
EXPORT void P(Window_SetBackgroundColor)(void* h, void* c) { WIN(h); if (auto v = GET(Vec, c)) w->bg = *v; }
EXPORT void P(Window_SetClass)(void* h, const char* name, const char* klass) { WIN(h); w->name = str(name); w->klass = str(klass); }
EXPORT void P(Window_AddAvailableOrientation)(void* h, int o) { WIN(h); w->orientations.push_back(o); }
EXPORT void P(Window_RemoveAvailableOrientation)(void* h, int o) {
  WIN(h);
  for (size_t i = 0; i < w->orientations.size(); i++) if (w->orientations[i] == o) { w->orientations.erase(w->orientations.begin() + i); break; }
}
EXPORT void P(Window_SetPreferredOrientation)(void* h, int o) { WIN(h); w->orientation = o; }
EXPORT int P(Window_GetCurrentOrientation)(void* h) { auto w = GET(Window, h); return w ? w->orientation : 0; }
EXPORT uint32_t P(Window_AddAuxiliaryHint)(void* h, const char* hint, const char* value) {
  auto w = GET(Window, h);
  if (!w) return 0;
  w->hints.emplace_back(str(hint), str(value));
  return (uint32_t)w->hints.size();
}
EXPORT uint32_t P(Window_GetAuxiliaryHintId)(void* h, const char* hint) {
  auto w = GET(Window, h);
  if (w) for (size_t i = 0; i < w->hints.size(); i++) if (w->hints[i].first == str(hint)) return (uint32_t)i + 1;
  return 0;
}
EXPORT char* P(Window_GetAuxiliaryHintValue)(void* h, uint32_t id) {
  auto w = GET(Window, h);
  return dupstr(w && id >= 1 && id <= w->hints.size() ? w->hints[id - 1].second : "");
}
EXPORT void P(Window_SetAuxiliaryHintValue)(void* h, uint32_t id, const char* v) { WIN(h); if (id >= 1 && id <= w->hints.size()) w->hints[id - 1].second = str(v); }
EXPORT void P(Window_RemoveAuxiliaryHint)(void* h, uint32_t id) { WIN(h); if (id >= 1 && id <= w->hints.size()) w->hints[id - 1] = {"", ""}; }
EXPORT int P(Window_GrabKey)(void* h, int key, int mode) { return GET(Window, h) != nullptr; }
EXPORT int P(Window_UngrabKey)(void* h, int key) { return GET(Window, h) != nullptr; }
EXPORT void P(Window_FeedTouchPoint)(void* h, void* tp, int time) {
  WIN(h);
  if (auto p = GET(TouchPoint, tp)) feed_touch(w, p->device, p->state, p->screen.v[0], p->screen.v[1], (uint32_t)time);
}
EXPORT void P(Window_FeedHoverEvent)(void* h, void* tp) {
  WIN(h);
  if (auto p = GET(TouchPoint, tp)) feed_hover(w, p->state, p->screen.v[0], p->screen.v[1]);
}
EXPORT void P(Window_FeedKeyEvent)(void* h, void* k) { WIN(h); if (auto e = GET(KeyEv, k)) feed_key(w, *e); }
EXPORT void P(Window_InternalRetrievingLastTouchEvent)(void* h, void* out) { if (auto e = GET(TouchEv, out)) { e->time = g_last_touch.time; e->pts = g_last_touch.pts; } }
EXPORT void P(Window_InternalRetrievingLastHoverEvent)(void* h, void* out) { if (auto e = GET(TouchEv, out)) { e->time = g_last_hover.time; e->pts = g_last_hover.pts; } }
EXPORT void P(Window_InternalRetrievingLastKeyEvent)(void* h, void* out) {
  auto e = GET(KeyEv, out);
  if (!e) return;
  bool sub = e->sub;
  *e = g_last_key;
  e->sub = sub;
}
EXPORT void* P(Key_New)() { return new KeyEv(); }
EXPORT_DELETE(P(Key_DeleteKey))
EXPORT int P(Key_StateGet)(void* k) { auto e = GET(KeyEv, k); return e ? e->state : 0; }
EXPORT char* P(Key_KeyPressedNameGet)(void* k) { auto e = GET(KeyEv, k); return dupstr(e ? e->name : ""); }
EXPORT void* P(Window_GetNativeWindowHandler)(void* h) { return obj(h); }
EXPORT void P(Window_KeepRendering)(void* h, float sec) { GET(Window, h); }
EXPORT void P(Window_SetBlur)(void* h, void* blur) { GET(Window, h); }
EXPORT void P(Window_SetKeyboardRepeatInfo)(float rate, float delay) {}
EXPORT void* P(Window_KeyEventSignal)(void* h) { return SIG(h, "key"); }
EXPORT void* P(Window_FocusChangedSignal)(void* h) { return SIG(h, "focus"); }
EXPORT void* P(Window_ResizeSignal)(void* h) { return SIG(h, "resize"); }
EXPORT_SIGNAL_CONNECT(P(KeyEventSignal_Connect), P(KeyEventSignal_Disconnect))
EXPORT_SIGNAL_CONNECT(P(WindowFocusSignalType_Connect), P(WindowFocusSignalType_Disconnect))
EXPORT_SIGNAL_CONNECT(P(ResizeSignal_Connect), P(ResizeSignal_Disconnect))
EXPORT void P(KeyEventSignal_DeleteKeyEventSignal)(void*) {}
EXPORT void P(WindowFocusSignalType_DeleteWindowFocusSignalType)(void*) {}
EXPORT void P(ResizeSignal_DeleteResizeSignal)(void*) {}
#define WINDOW_SIGNAL(CLS, NAME)                                    \
  EXPORT void* P(CLS##_GetSignal)(void* h) { return SIG(h, NAME); } \
  EXPORT_SIGNAL_CONNECT(P(CLS##_Connect), P(CLS##_Disconnect))      \
  EXPORT void P(CLS##_DeleteSignal)(void*) {}
WINDOW_SIGNAL(WindowMovedSignal, "moved")
WINDOW_SIGNAL(WindowMoveCompletedSignal, "moveCompleted")
WINDOW_SIGNAL(WindowResizeCompletedSignal, "resizeCompleted")
WINDOW_SIGNAL(WindowVisibilityChangedSignal, "visibility")
EXPORT void* P(WindowBlurInfo_New)(int type, int radius, int corner) { return new Vec((float)type, (float)radius, (float)corner); }
EXPORT_DELETE(P(WindowBlurInfo_DeleteWindowBlurInfo))
EXPORT void P(WindowInternal_AddFrameRenderedCallback)(void* h, void (*cb)(int), int id) { if (GET(Window, h) && cb) after_frame([=] { cb(id); }); }

// ---- Stage and layers ----------------------------------------------------------------------------------
struct Stage : Obj { int behavior = 0; Stage() : Obj("Stage") {} };
EXPORT void* P(Stage_GetCurrent)() {
  static Stage* stage = nullptr;
  if (!stage) { stage = new Stage(); ref(stage); }
  return handle(stage);
}
EXPORT void* P(Stage_GetDpi)(void* h) { return GET(Stage, h) ? new Vec(96, 96) : nullptr; }
EXPORT int P(Stage_GetRenderingBehavior)(void* h) { auto s = GET(Stage, h); return s ? s->behavior : 0; }
EXPORT void P(Stage_SetRenderingBehavior)(void* h, int b) { if (auto s = GET(Stage, h)) s->behavior = b; }
EXPORT void* P(Layer_New)() { return handle(new_actor("Layer")); }
EXPORT void P(Layer_RaiseToTop)(void* h) { if (auto a = GET(Actor, h)) reorder(a, TOP, nullptr); }
EXPORT void P(Layer_LowerToBottom)(void* h) { if (auto a = GET(Actor, h)) reorder(a, BOTTOM, nullptr); }
EXPORT void P(Layer_SetClipping)(void* h, int on) { if (auto a = GET(Actor, h)) set_prop(a, PV::ClippingMode, Value::I(on)); }
EXPORT void P(Layer_SetClippingBox)(void* h, int x, int y, int w, int hh) { if (auto a = GET(Actor, h)) a->props[-101] = Value::T(T_RECT, (float)x, (float)y, (float)w, (float)hh); }

// ---- ProcessorController (Awake is thread-safe) --------------------------------------------------------
EXPORT void* P(ProcessorController_New)() { return handle(new Processor()); }
EXPORT void P(ProcessorController_SetCallback)(void* h, void (*cb)()) { if (auto p = GET(Processor, h)) p->cb = cb; }
EXPORT void P(ProcessorController_Awake)(void* h) { if (auto p = GET(Processor, h)) processor_awake(p); }
EXPORT_DELETE(P(ProcessorController_DeleteProcessorController))

// ---- Timer ---------------------------------------------------------------------------------------------
EXPORT void* P(Timer_New)(uint32_t ms) { return handle(new Timer(ms)); }
EXPORT void P(Timer_Start)(void* h) { if (auto t = GET(Timer, h)) timer_start(t); }
EXPORT void P(Timer_Stop)(void* h) { if (auto t = GET(Timer, h)) t->running = false; }
EXPORT int P(Timer_IsRunning)(void* h) { auto t = GET(Timer, h); return t && t->running; }
EXPORT uint32_t P(Timer_GetInterval)(void* h) { auto t = GET(Timer, h); return t ? t->interval : 0; }
EXPORT void P(Timer_SetInterval)(void* h, uint32_t ms) { if (auto t = GET(Timer, h)) { t->interval = ms; if (t->running) timer_start(t); } }
EXPORT void* P(Timer_TickSignal)(void* h) { return SIG(h, "tick"); }
EXPORT_SIGNAL_CONNECT(P(Timer_TimerSignalTypeConnect), P(Timer_TimerSignalTypeDisconnect))
EXPORT void P(Timer_DeleteTimerSignalType)(void*) {}
EXPORT_DELETE(P(Timer_DeleteTimer))

// ---- Animation -----------------------------------------------------------------------------------------
#define ANIM(h) auto a = GET(Animation, h); if (!a) return
EXPORT void* P(Animation_New)(float sec) { return handle(new Animation(sec)); }
static void animate(void* h, void* prop, void* value, void* alpha, void* period, bool by, const char* fn) {
  auto a = get<Animation>(h, fn); auto p = get<PropRef>(prop, fn); auto v = get<Value>(value, fn);
  if (!a || !p || !v) return;
  if (!p->o || p->idx < 0) { fail("%s: unknown property", fn); return; }
  auto t = cast<Vec>(period);
  anim_add(a, p, *v, cast<Alpha>(alpha), t ? t->v[0] : 0, t ? t->v[1] : a->duration, by);
}
EXPORT void P(Animation_AnimateTo)(void* h, void* p, void* v, void* al, void* t) { animate(h, p, v, al, t, false, __func__); }
EXPORT void P(Animation_AnimateBy)(void* h, void* p, void* v, void* al, void* t) { animate(h, p, v, al, t, true, __func__); }
EXPORT void P(Animation_AnimateToTimePeriod)(void* h, void* p, void* v, void* t) { animate(h, p, v, nullptr, t, false, __func__); }
EXPORT void P(Animation_AnimateByTimePeriod)(void* h, void* p, void* v, void* t) { animate(h, p, v, nullptr, t, true, __func__); }
EXPORT void P(Animation_Play)(void* h) { ANIM(h); anim_play(a, -1, 0); }
EXPORT void P(Animation_PlayAfter)(void* h, float delay) { ANIM(h); anim_play(a, -1, delay); }
EXPORT void P(Animation_PlayFrom)(void* h, float progress) { ANIM(h); anim_play(a, progress, 0); }
EXPORT void P(Animation_Pause)(void* h) { ANIM(h); anim_pause(a); }
EXPORT void P(Animation_Stop)(void* h) { ANIM(h); anim_stop(a); }
EXPORT void P(Animation_Clear)(void* h) { ANIM(h); anim_clear(a); }
EXPORT float P(Animation_GetDuration)(void* h) { auto a = GET(Animation, h); return a ? a->duration : 0; }
EXPORT void P(Animation_SetDuration)(void* h, float sec) { ANIM(h); a->duration = sec; }
EXPORT float P(Animation_GetCurrentProgress)(void* h) { auto a = GET(Animation, h); return a ? a->progress : 0; }
EXPORT float P(Animation_GetProgressNotification)(void* h) { auto a = GET(Animation, h); return a ? a->notify : 0; }
EXPORT void P(Animation_SetProgressNotification)(void* h, float p) { ANIM(h); a->notify = p; a->notified = false; }
EXPORT int P(Animation_IsLooping)(void* h) { auto a = GET(Animation, h); return a && a->looping; }
EXPORT void P(Animation_SetLooping)(void* h, int b) { ANIM(h); a->looping = b; }
EXPORT int P(Animation_GetEndAction)(void* h) { auto a = GET(Animation, h); return a ? a->endAction : 0; }
EXPORT void P(Animation_SetEndAction)(void* h, int e) { ANIM(h); a->endAction = e; }
EXPORT int P(Animation_GetState)(void* h) { auto a = GET(Animation, h); return a ? a->state : 0; }
EXPORT void* P(Animation_FinishedSignal)(void* h) { return SIG(h, "finished"); }
EXPORT void* P(Animation_ProgressReachedSignal)(void* h) { return SIG(h, "progressReached"); }
EXPORT_SIGNAL_CONNECT(P(Animation_AnimationSignalConnect), P(Animation_AnimationSignalDisconnect))
EXPORT void P(Animation_DeleteAnimationSignal)(void*) {}
EXPORT_DELETE(P(Animation_DeleteAnimation))
