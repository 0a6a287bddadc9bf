/// <summary>
/// Holds one shared instance of each function-set class, built together in the constructor and
/// exposed through read-only properties, with the whole set reachable from the static Instance
/// property.
/// </summary>
public class FunctionSet
{
    /*
    # 関数セットインスタンスの初期化、更新

    # 章毎に違む関数、イベントなどを再設定したい場合は追加
    */
    public FunctionSet()
    {
        division = new FunctionSets.DivisionFunction();
        domestic = new FunctionSets.DomesticFunction();
        recovery = new FunctionSets.RecoveryFunction();
        equip = new FunctionSets.EquipFunction();

        employ = new FunctionSets.EmployFunction();

        gameloop = new FunctionSets.GameLoopEvents();
        gamestart = new FunctionSets.GameStartEvents();

        mapvoice = new FunctionSets.MapVoiceplayFunction();
    }

    public static FunctionSet Instance { get; private set; }

    public FunctionSets.DivisionFunction division { get; private set; }
    public FunctionSets.DomesticFunction domestic { get; private set; }
    public FunctionSets.RecoveryFunction recovery { get; private set; }
    public FunctionSets.EquipFunction equip { get; private set; }
    public FunctionSets.EmployFunction employ { get; private set; }
    public FunctionSets.GameLoopEvents gameloop { get; private set; }
    public FunctionSets.GameStartEvents gamestart { get; private set; }

    public FunctionSets.MapVoiceplayFunction mapvoice { get; private set; }




    /// <summary>
    /// Instance is null until this runs, and FunctionSetBase._func reads it, so call it before any
    /// function set needs _func; each call builds fresh objects, so state such as
    /// EquipFunction.parIndex resets.
    /// </summary>
    public static void Initialize()
    {
        // 初めに呼んで作る
        Instance = new FunctionSet();
    }




}
