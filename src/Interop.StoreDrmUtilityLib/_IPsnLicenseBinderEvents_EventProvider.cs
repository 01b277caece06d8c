/*
 * Manages subscriptions to a COM object's install-progress event through its connection point. The
 * constructor keeps the object as a connection point container. The first add looks up the
 * connection point for the _IPsnLicenseBinderEvents interface, and every add advises a new
 * _IPsnLicenseBinderEvents_SinkHelper that holds one handler and its cookie. Remove unadvises the
 * matching sink, and removing the last sink releases the connection point so the next add looks it
 * up again. Add, remove and Finalize all lock on the instance, because they share the sink list
 * and the connection point.
 */
namespace StoreDrmUtilityLib
{

using System;
using System.Runtime.InteropServices;

using System.Collections;
using System.Threading;
using System.Runtime.InteropServices.ComTypes;

internal sealed partial class _IPsnLicenseBinderEvents_EventProvider : _IPsnLicenseBinderEvents_Event, IDisposable
{
    [System.NonSerialized()]
    private IConnectionPointContainer m_ConnectionPointContainer;
    
    [System.NonSerialized()]
    private System.Collections.ArrayList m_aEventSinkHelpers;
    
    [System.NonSerialized()]
    private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    
    /// <summary>
    /// Runs only when the connection point is null, which is on the first add or the first add
    /// after the last sink was released. It needs the container set by the constructor, and it
    /// starts a fresh sink list.
    /// </summary>
    private void Init()
    {
        System.Guid tempGuid = typeof(global::StoreDrmUtilityLib._IPsnLicenseBinderEvents).GUID;
        m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out m_ConnectionPoint);
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    
    public void add_Fire_InstallProgress(global::StoreDrmUtilityLib._IPsnLicenseBinderEvents_Fire_InstallProgressEventHandler handler)
    {
        System.Threading.Monitor.Enter(this);
        try
        {
            if ((m_ConnectionPoint == null))
            {
                Init();
            }
            // Each call advises its own sink, so adding the same handler twice yields two sinks
            // and two callbacks per event.
            global::StoreDrmUtilityLib._IPsnLicenseBinderEvents_SinkHelper tempSinkHelper = new global::StoreDrmUtilityLib._IPsnLicenseBinderEvents_SinkHelper();
            int tempCookie;
            // Advise returns the cookie that Unadvise later needs. The delegate is attached only
            // after advising, and the sink ignores events while its delegate is null.
            m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
            tempSinkHelper.m_dwCookie = tempCookie;
            tempSinkHelper.m_Fire_InstallProgressDelegate = handler;
            m_aEventSinkHelpers.Add(tempSinkHelper);
        }
        finally
        {
            System.Threading.Monitor.Exit(this);
        }
    }
    
    public void remove_Fire_InstallProgress(global::StoreDrmUtilityLib._IPsnLicenseBinderEvents_Fire_InstallProgressEventHandler handler)
    {
        int tempCounter;
        System.Threading.Monitor.Enter(this);
        try
        {
            // The list is null before any add or after the last sink was released, and in that
            // case removing does nothing.
            if ((m_aEventSinkHelpers != null))
            {
                tempCounter = 0;
                int tempCount = m_aEventSinkHelpers.Count;
                while ((tempCounter < tempCount))
                {
                    global::StoreDrmUtilityLib._IPsnLicenseBinderEvents_SinkHelper tempSinkHelper = ((global::StoreDrmUtilityLib._IPsnLicenseBinderEvents_SinkHelper)(m_aEventSinkHelpers[tempCounter]));
                    // Matching uses delegate equality and removes only the first match. Removing a
                    // handler that was never added leaves everything unchanged.
                    if (((tempSinkHelper.m_Fire_InstallProgressDelegate != null) 
                                && tempSinkHelper.m_Fire_InstallProgressDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(tempCounter);
                        m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                        // tempCount is the size before removal. With 3 sinks it is 3, so others
                        // remain and the connection point stays. With 1, the list is now empty.
                        if ((tempCount > 1))
                        {
                            break;
                        }
                        else
                        {
                            // Releasing the connection point and nulling both fields returns the
                            // provider to its starting state, so a later add calls Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                    tempCounter = (tempCounter + 1);
                }
            }
        }
        finally
        {
            System.Threading.Monitor.Exit(this);
        }
    }
    
    /// <summary>
    /// Explicit interface event that routes += and -= to the public add and remove methods.
    /// </summary>
    event global::StoreDrmUtilityLib._IPsnLicenseBinderEvents_Fire_InstallProgressEventHandler global::StoreDrmUtilityLib._IPsnLicenseBinderEvents_Event.Fire_InstallProgress
    {
        add
        {
            add_Fire_InstallProgress(value);
        }
        remove
        {
            remove_Fire_InstallProgress(value);
        }
    }
    
    /// <summary>
    /// Unadvises every remaining sink by its cookie before releasing the connection point. A second
    /// call finds the connection point null and does nothing.
    /// </summary>
    public void Finalize()
    {
        System.Threading.Monitor.Enter(this);
        try
        {
            if ((m_ConnectionPoint != null))
            {
                foreach (global::StoreDrmUtilityLib._IPsnLicenseBinderEvents_SinkHelper tempSinkHelper in m_aEventSinkHelpers)
                {
                    m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                }
                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
        finally
        {
            System.Threading.Monitor.Exit(this);
        }
    }
    
    /// <summary>
    /// The cast throws if the object is not a connection point container. No connection point is
    /// looked up until the first add.
    /// </summary>
    public _IPsnLicenseBinderEvents_EventProvider(object objToConvert)
    {
        m_ConnectionPointContainer = ((IConnectionPointContainer)(objToConvert));
    }
    
    /// <summary>
    /// Tears down all subscriptions through Finalize, then tells the runtime not to finalize this
    /// instance.
    /// </summary>
    public void Dispose()
    {
        Finalize();
        System.GC.SuppressFinalize(this);
    }
}
}
