/*
 * Two data contract enums that name common macro action kinds and the kinds of source they come
 * from. Each member carries EnumMember, so serializers exchange it by name. Numeric values follow
 * declaration order starting at 0.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// Describes Common Macro Action type.
    /// </summary>
    [DataContract()]
    public enum CMATActionType
    {
        [EnumMember()]
        TAG_ASSIGN_ACTION = 0,
        /// <summary>
        /// Takes 1 implicitly, and each following member is one higher than the member above it.
        /// </summary>
        [EnumMember()]
        RUN_MACRO_ACTION,
        [EnumMember()]
        GOTO_ZONE_ACTION,
        [EnumMember()]
        USER_LOGIN_ACTION,
        [EnumMember()]
        USER_LOGOUT_ACTION,
        [EnumMember()]
        TAG_LOCK_ACTION,
        [EnumMember()]
        TAG_UNLOCK_ACTION,
        /// <summary>
        /// Value 7, between TAG_UNLOCK_ACTION at 6 and TIME_SYNCH_ACTION at 8.
        /// </summary>
        [EnumMember()]
        TAG_LOCK_ASSIGN_VALUE_ACTION,
        [EnumMember()]
        TIME_SYNCH_ACTION,
        /// <summary>
        /// CREATE_USER is 9.
        /// </summary>
        [EnumMember()]
        CREATE_USER,
        [EnumMember()]
        DELETE_USER,
        [EnumMember()]
        CHANGE_PASSWORD,
        [EnumMember()]
        CHANGE_USER_DESC,
        [EnumMember()]
        CHANGE_USER_FULLNAME,
        [EnumMember()]
        CHANGE_USER_LAYOUT,
        [EnumMember()]
        CHANGE_PWD_RIGHTS,
        [EnumMember()]
        CHANGE_WEB_RIGHTS,
        [EnumMember()]
        CHANGE_NFO_RIGHTS,
        [EnumMember()]
        CHANGE_PWD_NEVER_EXPIRE,
        [EnumMember()]
        CHANGE_MUST_ENTER_PWD,
        [EnumMember()]
        CHANGE_ADDRESS,
        [EnumMember()]
        CHANGE_COMMENT,
        [EnumMember()]
        CHANGE_PIN_CODE,
        [EnumMember()]
        CHANGE_BACKUP_USER,
        /// <summary>
        /// CREATE_GROUP is 24.
        /// </summary>
        [EnumMember()]
        CREATE_GROUP,
        [EnumMember()]
        DELETE_GROUP,
        [EnumMember()]
        CHANGE_GROUP_DESC,
        [EnumMember()]
        CHANGE_MIN_PWD_LEN,
        [EnumMember()]
        CHANGE_SHIFT_GROUP,
        [EnumMember()]
        CHANGE_ALERT_GROUP,
        [EnumMember()]
        ADD_USER_IN_GROUP,
        [EnumMember()]
        REM_USER_OF_GROUP,
        [EnumMember()]
        CHANGE_ADMIN_GROUP_STATUS,
        /// <summary>
        /// USER_LOCK_ACTION is 33, separate from TAG_LOCK_ACTION at 5.
        /// </summary>
        [EnumMember()]
        USER_LOCK_ACTION,
        [EnumMember()]
        USER_UNLOCK_ACTION,
        [EnumMember()]
        ACK_ALARM_ACTION,
        /// <summary>
        /// The last member, at 36. Appending new members after it leaves every earlier numeric
        /// value unchanged.
        /// </summary>
        [EnumMember()]
        ALARM_DEF_MODIFICATION_ACTION
    }

    /// <summary>
    /// Source kinds are numbered 0 through 4 by position, so OPC is 4.
    /// </summary>
    [DataContract()]
    public enum CMATSourceType
    {
        [EnumMember()]
        IMAGE_SOURCE = 0,
        [EnumMember()]
        BROWSER_SOURCE,
        [EnumMember()]
        STUDIO_SOURCE,
        [EnumMember()]
        CMAT_TYPE_SYSTEM,
        [EnumMember()]
        OPC
    }
}
