/*
 * Two internal enums group AMB notice codes; each uses 0 for no notice, and both hold 0x4C, so
 * that code reads the same under either.
 */
using ZBUS;

namespace PelreVik
{
    //<spravochnik NOTICES_AMB>
    internal enum AM_EVENTABLE_NOTICES_OUT
    {
        NO_NOTICES = 0,

        EVENT_OUTPUT_ACTIVE = 0xC2,
        EVENT_START_COMMAND = 0xD6,
        EVENT_EXTINGUISH_DONE = 0xD4,
        EVENT_GA_STOP = 0x94,
        EVENT_PUSK_COMMAND_CANCEL = 0x4C,
    }

    internal enum AM_EVENT_FAULT_RESET
    {
        NO_NOTICES = 0,
        EVENT_OUTPUT_INACTIVE = 0xc3,
        EVENT_PUSK_COMMAND_CANCEL = 0x4C,
    }

    //</spravochnik NOTICES_AMB>

}
