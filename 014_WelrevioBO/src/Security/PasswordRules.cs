/*
 * Defines eight single-bit rule flags that combine by OR; for example, LENGTH_RULE | HISTORY_RULE
 * = 0x11. All the rules together are 0xFF.
 */
namespace Welrevio.BO.Security
{
    using System;

    [Flags]
    public enum PasswordRules
    {
        NO_RULES = 0x00,
        LENGTH_RULE = 0x01,
        FORMAT_RULE = 0x02,
        CONSECUTIVE_RULE = 0x04,
        ONE_DAY_RULE = 0x08,
        HISTORY_RULE = 0x10,
        SEQUENCE_RULE = 0x20,
        USER_SIMILARITY_RULE = 0x40,
        DICTIONARY_RULE = 0x80
    }
}
