/*
 * Runs the core game's Lua logic on its own background thread and lets Unity code start and stop
 * it. Start stops any running worker and then launches WorkerEntry. WorkerEntry sets up a Lua
 * state, requires the coregame.entry module and, if that succeeds, calls matchManager.main through
 * WorkMain. StopWorkerThread sets a volatile stop flag, readable through NeedToStop, and does not
 * join. The worker's finally block disposes the Lua state and stops DataProvider however the run
 * ends. The two volatile flags are shared between the Unity thread and the worker.
 */
using UnityEngine;
using System;
using System.Threading;
using System.Diagnostics;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;
using Valvalor.Dynamic;
using Valvalor.UnityFramework;

namespace ActionLayer
{
    public static class CoreGameController
    {

        /// <summary>
        /// True from a StartWorkerThread until the matching StopWorkerThread; it tracks the
        /// request, not whether the thread is still alive, which is why StartWorkerThread also
        /// joins the old thread.
        /// </summary>
        private static volatile bool isWorkerThreadStarted = false;
        private static volatile bool isNeedToStop = false;
        /// <summary>
        /// Holds the last thread created and is kept after a stop so the next start can Join it.
        /// </summary>
        private static Thread workerThread;

        /// <summary>
        /// Waits for an earlier worker to end before isNeedToStop is cleared, so that worker still
        /// sees the stop, and the new thread sees it as false even after StopWorkerThread set it.
        /// </summary>
        private static void StartWorkerThread()
        {
            if (!isWorkerThreadStarted)
            {
                if (workerThread != null)
                {
                    workerThread.Join();
                }
                workerThread = new Thread(new ThreadStart(WorkerEntry));
                workerThread.Priority = System.Threading.ThreadPriority.AboveNormal;
                isNeedToStop = false;
                workerThread.Start();
                isWorkerThreadStarted = true;
            }
        }

        private static void StopWorkerThread()
        {
            if (isWorkerThreadStarted)
            {
                UnityEngine.Debug.Log("Stop Worker Thread");
                isNeedToStop = true;
                UnityEngine.Debug.Log("DataProvider continue on StopWorkerThread");
                DataProvider.Continue();
                // The thread is not joined here; the next Start waits for it to end.
                isWorkerThreadStarted = false;
            }
        }

        public static void Start()
        {
            // A running worker is stopped first, and StartWorkerThread then waits for that thread
            // to exit before launching a new one.
            if (isWorkerThreadStarted)
            {
                ActionLayer.CoreGameController.Stop();
            }

            // Reads UnityLua.GlobalLua on the calling thread before the worker starts; the
            // resulting string is discarded.
            UnityLua.GlobalLua.ToString();
            ActionLayer.CoreGameController.StartWorkerThread();

        }

        public static bool NeedToStop()
        {
            return isNeedToStop;
        }

        /// <summary>
        /// Always returns true in this code.
        /// </summary>
        public static bool NeedToSample()
        {
            return true;
        }

        public static void Stop()
        {
            ActionLayer.CoreGameController.StopWorkerThread();
        }

        public static void WorkerEntry()
        {
            Stopwatch watcher = new Stopwatch();
            watcher.Start();
            // Init and everything after it run inside the try, so the finally block tears down the
            // Lua state and DataProvider even when loading or WorkMain throws.
            try
            {
                UnityLuaSimple.Init();
                var l = UnityLuaSimple.GlobalLua.L;
                // After the next three pushes the stack holds the error handler, require, and
                // "coregame.entry"; pcall with 1 argument and 0 results uses the handler at index
                // -3.
                LuaCoreLib.pushcfunction(l, LuaHub.LuaFuncOnError);
                LuaStringTransHelper.GetGlobal(l, "require");
                LuaStringTransHelper.PushString(l, "coregame.entry");
                if (LuaCoreLib.pcall(l, 1, 0, -3) == (int)LuaThreadStatus.LUA_OK)
                {
                    // On success only the handler remains, so one pop leaves the stack empty.
                    LuaCoreLib.pop(l, 1);
                    UnityEngine.Debug.Log("Core game thread started successfully.");
                    ActionLayer.CoreGameController.WorkMain();
                }
                else
                {
                    UnityEngine.Debug.LogError("Core game thread failed to start.");
                    DynamicHelper.LogInfo(LuaHub.GetLua(UnityLuaSimple.GlobalLua.L, -1));
                    // On failure the stack holds the handler and the error value logged above, so
                    // both are popped.
                    LuaCoreLib.pop(l, 2);
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
            }
            finally
            {
                if (UnityLuaSimple.GlobalLua != null)
                {
                    UnityEngine.Debug.Log("Core game thread lua state disposing...");
                    UnityLuaSimple.GlobalLua.Dispose();
                    UnityEngine.Debug.Log("Core game thread lua state disposed.");
                }
                DataProvider.Stop();
                watcher.Stop();
            }
            // The time covers Lua setup, the whole match run and teardown, because the watch is
            // stopped in finally.
            UnityEngine.Debug.Log("Core game thread ended. Execution time: " + watcher.ElapsedMilliseconds + "ms");
        }

        private static void WorkMain()
        {
            DataProvider.Reset();
            var l = UnityLuaSimple.GlobalLua.L;
            LuaStringTransHelper.GetGlobal(l, "matchManager");
            // The stack now holds matchManager and then its main field; the table at -2 is the
            // single argument, so main receives matchManager as its first parameter, as in a
            // method call.
            LuaCoreLib.getfield(l, -1, "main");
            var arg = LuaHub.GetLuaOnStack(l, -2);
            var err = LuaFuncHelper.PushArgsAndCallRaw(l, new object[] { arg });
            if (err != 0)
            {
                // A nonzero result leaves the error value on top of the stack, and that value is
                // logged.
                DynamicHelper.LogInfo(LuaHub.GetLua(l, -1));
            }
        }

    }

}// namespace ActionLayer
