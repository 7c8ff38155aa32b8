namespace MSLib.Units
{
    using System;

    /// <summary>
    /// Type tag of every message object
    /// </summary>
    public enum BASE_OBJ_TYPE
    {
        NONE,
        CONTROL
    }

    /// <summary>
    /// Recording and external drive index
    /// </summary>
    public enum DRIVE_INDEX
    {
        NONE
    }

    /// <summary>
    /// Unit Type ( FORWARD / ARS / INS / SMR... )
    /// </summary>
    public enum UNIT_TYPE
    {
        NONE
    }

    /// <summary>
    /// Media Control Command
    /// </summary>
    public enum MEDIA_CONTROL
    {
        STOP,
        TALK_STOP
    }

    /// <summary>
    /// Media Stream Type ( live / playback / thumbnail... )
    /// </summary>
    public enum STREAM_TYPE
    {
        NONE
    }

    public enum CLIENT_PROTOCOL_TYPE
    {
        TCP
    }

    public enum PROFILE_LIVE
    {
        PRIMARY
    }

    public enum PTZ_COMMAND
    {
        NONE
    }

    public enum PTZ_ACTION
    {
    }

    public enum RES_CODE
    {
    }

    /// <summary>
    /// Record 타입 ( normal / event )
    /// </summary>
    public enum RECORD_TYPE
    {
        NONE
    }

    public enum REC_FRAME_TYPE
    {
        ALL_FRAMES
    }

    /// <summary>
    /// Iv Event 타입 ( motion / alarm / VLoss / IV )
    /// </summary>
    public enum IV_EVENT_TYPE
    {
        NONE
    }

    public enum UNIT_CAP
    {
        NONE
    }

    public enum PTZ_CAP
    {
        NONE
    }

    public enum PLAY_CAP
    {
        NONE
    }

    public enum PLAY_SPEED_CAP
    {
        NONE
    }

    /// <summary>
    /// Network and registry constants shared by the units
    /// </summary>
    public static class DEF_NETWORK
    {
        /// <summary>
        /// XNS registry key with the hive's full name, as .reg file headers need it.
        /// </summary>
        public const string XNS_REG_LONG_PATH = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Quavilor\\XNS";
    }
}
