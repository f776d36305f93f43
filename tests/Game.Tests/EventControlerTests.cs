/*
 * Checks that UIEventManager, reached as a singleton, calls each handler added for an event with
 * the arguments it is raised with, but only when the handler's delegate type fits them, and no
 * longer once it is removed. Each test records calls in a list and removes its handlers in a
 * finally block, because the manager outlives the test and a leftover handler would be called by
 * later tests.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// EventControler through the game's UIEventManager, on events that no game code adds to or raises.
    /// </summary>
    public class EventControlerTests
    {
        [Fact]
        public void RaiseCallsAnAddedHandlerWithItsArgumentsUntilItIsRemoved()
        {
            List<string> calls = new List<string>();
            // Joins the two arguments, so raising with 3 and "x" records "3x".
            Action<int, string> handler = (n, s) => calls.Add(n + s);
            UIEventManager events = SingleInstance.SingleInstance<UIEventManager>.instance;

            events.AddEvent(UIEventEnum.BLL_UI_Flush, handler);
            try
            {
                events.OnEvent(UIEventEnum.BLL_UI_Flush, 3, "x");
                events.RemoveEvent(UIEventEnum.BLL_UI_Flush, handler);
                // Raised after the removal; the expected list holds only "3x", so this call must
                // reach no handler.
                events.OnEvent(UIEventEnum.BLL_UI_Flush, 4, "y");
            }
            finally
            {
                // Removal runs again here so the handler leaves the shared manager even if a raise
                // throws.
                events.RemoveEvent(UIEventEnum.BLL_UI_Flush, handler);
            }

            Assert.Equal(new[] { "3x" }, calls);
        }

        [Fact]
        public void RaiseSkipsHandlersOfOtherArgumentTypes()
        {
            List<string> calls = new List<string>();
            Action<string> byString = s => calls.Add("string " + s);
            Action<int> byInt = n => calls.Add("int " + n);
            UIEventManager events = SingleInstance.SingleInstance<UIEventManager>.instance;
            events.AddEvent(UIEventEnum.BLL_UI_Flush, byString);
            events.AddEvent(UIEventEnum.BLL_UI_Flush, byInt);
            try
            {
                // One int argument: only the Action<int> handler fits, giving "int 5".
                events.OnEvent(UIEventEnum.BLL_UI_Flush, 5);
            }
            finally
            {
                events.RemoveEvent(UIEventEnum.BLL_UI_Flush, byString);
                events.RemoveEvent(UIEventEnum.BLL_UI_Flush, byInt);
            }

            Assert.Equal(new[] { "int 5" }, calls);
        }

        [Fact]
        public void InstanceAndSingleInstanceReachTheSameHandlers()
        {
            List<string> calls = new List<string>();
            Action handler = () => calls.Add("called");

            UIEventManager.instance.AddEvent(UIEventEnum.ServerChoiceClose, handler);
            try
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ServerChoiceClose);
                // A marker between the raise and the removal: any call made after the removal
                // would land behind it in the list.
                calls.Add("removed");
                UIEM.instance.RemoveEvent(UIEventEnum.ServerChoiceClose, handler);
                UIEventManager.instance.OnEvent(UIEventEnum.ServerChoiceClose);
            }
            finally
            {
                UIEventManager.instance.RemoveEvent(UIEventEnum.ServerChoiceClose, handler);
            }

            Assert.Equal(new[] { "called", "removed" }, calls);
        }
    }
}
