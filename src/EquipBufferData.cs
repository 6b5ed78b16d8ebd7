/// <summary>
/// Pairs a buff id and value with its server and client table rows, both looked up once in the
/// constructor. ValueStr and EffectName fall back to the id text when the matching row is missing.
/// </summary>
public class EquipBufferData
{
    public int BufferId;

    public EffectBuffData   EffectData;

    public EffectBuffClientData   EffectClient;

    public long Value;

    public EquipBufferData(int id,int value)
    {
        BufferId = id;
        EffectData = TableTool.GetTableDataRow<EffectBuffData>(TableType.EffectBuffData, id);
        EffectClient = TableTool.GetTableDataRow<EffectBuffClientData>(TableType.EffectBuffClient, id);
        // The int value is widened to long.
        Value = value;
    }

    /// <summary>
    /// value_type 1 (number) and 2 (text) show the raw value. Any other value_type is a divisor for a
    /// percentage, so Value 500 with value_type 10000 gives "5%".
    /// </summary>
    public string ValueStr
    {
        get
        {
            if(EffectData == null)
            {
                return BufferId.ToString();
            }
            if(EffectData.value_type == 1 || EffectData.value_type == 2)
            {
                return Value.ToString();
            }
            else
            {
                // The division is in float, so Value 1 with value_type 3 shows "33.33333%".
                return Value*100f/ EffectData.value_type + "%";
            }
        }
    }

    public string EffectName
    {
        get
        {
            if(EffectClient == null)
            {
                return BufferId.ToString();
            }
            else
            {
                return EffectClient.name;
            }
        }
    }
}
