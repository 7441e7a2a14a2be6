/*
 * A base for command objects that wraps an optional ProfileCommand and reports its command type.
 * Its virtual hooks for button and motion events and for type and value text return false, empty
 * strings or None until a subclass overrides them.
 */
using System;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    internal class BaseCmd
    {
        public enum ButtonEvent
        {
            On,
            Off,
            Cancel,
        }

        public enum ButtonEventExecuteType
        {
            None,
            On,
            Off,
            OnOff,
        }

        /// <summary>
        /// Left null unless a subclass assigns it, so CommandType falls back to None.
        /// </summary>
        protected ProfileCommand profile = null;

        public ProfileCommand.COMMAND_TYPE CommandType
        {
            get
            {
                if (this.profile == null)
                {
                    return ProfileCommand.COMMAND_TYPE.None;
                }
                return this.profile.commandType;
            }
        }

        /// <summary>
        /// The base ignores both the event and the slider flag and always returns false.
        /// </summary>
        public virtual bool ExecuteButtonEvent(ButtonEvent buttonEvent, bool slider)
        {
            return false;
        }

        public virtual bool ExecuteMotionEvent()
        {
            return false;
        }

        public virtual string GetTypeString()
        {
            return String.Empty;
        }

        public virtual string GetValueString()
        {
            return String.Empty;
        }

        /// <summary>
        /// The base returns None whether or not slider is set.
        /// </summary>
        public virtual ButtonEventExecuteType GetButtonEventExecuteType(bool slider)
        {
            return ButtonEventExecuteType.None;
        }
    }
}
