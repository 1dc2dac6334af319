// Stands in for the instrument library (data classes): the enums.
namespace AoipInstrLib
{
    // Valeurs figées par les réglages (InstrModel 0..11) ; SLOT_235_* : mêmes modèles, ordre de la table de DlgInstrChoice.
    public enum eInstrumentModel
    {
        MODEL_CALYS_150G = 0, MODEL_CALYS_500 = 1, MODEL_CALYS_75 = 2, MODEL_TCTM_550 = 3, MODEL_TCTM_550M = 4,
        MODEL_TCTM_250 = 5, MODEL_TCTM_250BASE = 6, MODEL_TCTM_250ICMP = 7, MODEL_MICROCAL_20 = 8,
        MODEL_CALYS_75U = 9, MODEL_CALYS_75M = 10, MODEL_CALYS_75G = 11,
        SLOT_235_201_03 = 1, SLOT_235_201_04_05 = 2, SLOT_235_203_03 = 3, SLOT_235_203_04_05 = 4, SLOT_235_213_03 = 5,
        SLOT_235_201_08 = 6, SLOT_235_201_09 = 7, SLOT_235_203_08 = 8, SLOT_235_203_09 = 9, SLOT_235_213_07 = 10,
        SLOT_235_213_08 = 11
    }

    public enum eErrCode { AOIP_ERR_NONE = 0, AOIP_ERR_NOT_CONNECTED = 1, AOIP_ERR_NOT_FOUND = 2, AOIP_ERR_FILE = 3 }

    public enum eMemoryTypeEnreg { AOIP_MEMORY_TYPE_PROG = 0, AOIP_MEMORY_TYPE_FREE = 1, AOIP_MEMORY_CALCULUS = 2 }

    // METHOD_SETPOINT : écart comparé à la consigne ; METHOD_ABSOLUTE : à une mesure de référence.
    public enum eCalibratMethod { METHOD_SETPOINT = 0, METHOD_ABSOLUTE = 1 }
}
