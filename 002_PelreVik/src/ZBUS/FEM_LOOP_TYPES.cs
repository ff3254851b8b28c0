/*
 * Numbers the loop types that can be assigned to a zone, explicitly 0 to 14 and then 16, so a
 * stored integer casts straight to a member; 0 is also the default.
 */
namespace ZBUS
{
    /// <summary>
    /// Назначеное зоне
    /// </summary>
    public enum FEM_LOOP_TYPES
    {
        LT_UNPROGRAMMABLE = 0,

        LT_FIRE_ALARM = 1,

        LT_AUTO_CONTROL = 2,

        LT_USER = 3,

        LT_VALVE = 4,

        LT_GAS_EXTINGUISH = 5,

        LT_WATER_EXTINGUISH = 6,

        LT_EQUIPMENT = 7,

        LT_USER_ALARM = 8,

        LT_NOTIFY_FIRE = 9,

        LT_NOTIFY_GOAWAY = 10,

        LT_NOTIFY_NOENTER = 11,

        LT_NOTIFY_AUTO_OFF = 12,

        LT_START = 13,

        LT_START_USER = 14,

        // 15 reserved

        LT_24V = 16,
    }
}
