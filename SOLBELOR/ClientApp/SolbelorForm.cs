/*
 * A Windows Forms base form that polls, every 500 ms, the display objects of one event type and
 * passes their queued display operations to delegates supplied by a derived form. A derived form
 * calls InitDisplayRefreshing, which creates and starts the timer and stores the event type and
 * both delegates. Each tick runs UpdateDisplayLoop on the UI thread. That loop fetches the
 * EventManager for the event type from the StartProcess singleton, replays each object's
 * operations, then drops objects marked for removal from both the display and the event manager.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Data;
using SOLBELOR.LoginClientManager;
using SOLBELOR.CommonLibrary;
using SOLBELOR.ClientManager;
using SOLBELOR.ClientManager.Process;

namespace SOLBELOR.ClientApp
{
    public class SolbelorForm : Form
    {
        private System.Windows.Forms.Timer timerUpdateDisplay;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// These three fields are set only by InitDisplayRefreshing. Until then the update delegate
        /// is null and each tick does nothing.
        /// </summary>
        private EventType _currentEventTypeForDisplay;
        private UpdateDisplayDelegate _currentUpdateDisplEvent;
        private RemoveDisplayObjectDelegate _currentRemoveDisplEvent;
        public event SOLBELOR.CommonLibrary.MethodInvoker LoadCompleteEvent;

        protected void UpdateDisplayLoop()
        {
            try
            {
                // Si el delegado esta instanciado por las clases derivadas, entonces procesa los cambios que podrian llegar por objetos
                if (_currentUpdateDisplEvent != null)
                {
                    // Removals are collected here and applied only after every object's queued
                    // operations have been replayed.
                    List<DisplayObject> displaysToRemove = new List<DisplayObject>();

                    EventManager eventManager = StartProcess.Singleton.EventList.GetValue(_currentEventTypeForDisplay);
                    if (null != eventManager)
                    {
                        List<DisplayObject> displayObjects = eventManager.GetDisplayObjects();
                        foreach (DisplayObject currentDisplayObject in displayObjects)
                        {
                            // Guarda los objetos que seran sacados del display
                            if (currentDisplayObject.MustBeRemoved)
                                displaysToRemove.Add(currentDisplayObject);

                            List<UpdateDisplay> displayOps = currentDisplayObject.GetQueuedDisplayOperations();
                            // Si tiene operaciones disponibles
                            if (displayOps.Count > 0 && _currentUpdateDisplEvent != null)
                            {
                                foreach (UpdateDisplay uDisplay in displayOps)
                                {
                                    // Operations are replayed in the order the queue returns them,
                                    // one delegate call each.
                                    _currentUpdateDisplEvent(currentDisplayObject, uDisplay);
                                }
                                // Flush memDisplay
                                _currentUpdateDisplEvent(currentDisplayObject, UpdateDisplay.Unknown);
                            }
                        }

                        // Quita los objetos no queridos
                        foreach (DisplayObject displayObject in displaysToRemove)
                        {
                            // Invocamos con un delegado de quitar objetos del memDisplay
                            _currentRemoveDisplEvent(displayObject);
                            // Solo cuando se quita del memDisplay lo quitamos de la cola de procesos
                            eventManager.RemoveDisplayObjectFromMemory(displayObject.ObjectId);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception ends the current pass and is written to the console but not
                // rethrown, so the timer keeps firing and the next tick tries again.
                System.Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Derived forms must call this to get any refreshing. Tick is dispatched through this
        /// thread's message loop, so the delegates assigned after InitializeComponent are in place
        /// before the first tick.
        /// </summary>
        protected void InitDisplayRefreshing(EventType evt, UpdateDisplayDelegate updateDisplEvent, RemoveDisplayObjectDelegate removeDisplEvent)
        {
            InitializeComponent();
            _currentEventTypeForDisplay = evt;
            _currentRemoveDisplEvent = removeDisplEvent;
            _currentUpdateDisplEvent = updateDisplEvent;
        }

        /// <summary>
        /// On the UI thread the delegate runs directly through DynamicInvoke. From another thread,
        /// Control.Invoke blocks until the UI thread has run it and returns its result.
        /// </summary>
        public object Invoke(Delegate method, params object[] args)
        {
            if(this.InvokeRequired)
                return base.Invoke(method, args);
            else
            {
                return method.DynamicInvoke(args);
            }
        }

        /// <summary>
        /// Raises LoadCompleteEvent only if a handler is attached.
        /// </summary>
        public void AfterLoad()
        {
            if (LoadCompleteEvent != null)
                LoadCompleteEvent();
        }

        /// <summary>
        /// Releases the components, including the display timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container owns the timer, so disposing it also stops and releases the timer.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerUpdateDisplay = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timerUpdateDisplay
            // 
            this.timerUpdateDisplay.Enabled = true;
            this.timerUpdateDisplay.Interval = 500;
            this.timerUpdateDisplay.Tick += new System.EventHandler(this.timerUpdateDisplay_Tick);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Refreshes the display objects.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void timerUpdateDisplay_Tick(object sender, EventArgs e)
        {
            // Runs on the UI thread, so the display delegates may touch controls directly.
            UpdateDisplayLoop();
        }

    }
}
