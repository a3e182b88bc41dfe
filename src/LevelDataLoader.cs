/*
 * Builds the game's fixed level catalogue from literal data: Awake calls three private loaders in
 * a set order, and each loader constructs one GenericLevel per row from values written in place.
 * No constructed object is stored in a variable or field, so whatever a row contributes comes from
 * the GenericLevel constructor itself, and this class keeps no state. Every row has one shape: two
 * integers, four LevelTaskData values each pairing an OperationType with a signed integer operand,
 * two integers, a three-element int array, one integer, a LevelType and false. The loaders differ
 * in the LevelType their rows carry: SOCIAL, FREE or PREMIUM, and PACK1.
 */
using UnityEngine;

/// <summary>
/// Registers the bonus, standard and level pack 1 levels as GenericLevel instances when the object wakes up.
/// </summary>
public class LevelDataLoader : MonoBehaviour {

    /// <summary>
    /// Constructs the five SOCIAL-type rows. All of them pass 0 and 50 as the fifth and sixth
    /// arguments and 60 as the ninth. Each array ends in 15, and its first two values climb by one
    /// per row, from 6, 7 in the first row to 10, 11 in the last. Most of their task lists are not
    /// unique to this set: four of the five reuse the exact four tasks of PREMIUM rows in the
    /// standard list, so identical LevelTaskData sequences reach the constructor under different
    /// LevelTypes.
    /// </summary>
    private void loadBonusLevels()
    {
        // Two of the four tasks here are DIVIDE, with operands 7 and 3, so a row's tasks are not
        // one per OperationType. The constructor still receives exactly four LevelTaskData
        // arguments, repeated kinds included, in the order written. This is the only bonus row
        // whose task list has no exact counterpart in the standard list.
        new GenericLevel(25, 29,
        new LevelTaskData(OperationType.SUBTRACT, 2),
        new LevelTaskData(OperationType.MULTIPLY, 5),
        new LevelTaskData(OperationType.DIVIDE, 7), new LevelTaskData(OperationType.DIVIDE, 3), 0, 50, new int[] { 6, 7, 15 }, 60, LevelType.SOCIAL, false);
        // Its four tasks, ADDITION 10, SUBTRACT 3, MULTIPLY 2 and DIVIDE 4, and its second integer
        // 45 match the PREMIUM row in the standard list that starts 36, 45. Only the first integer
        // and the trailing values differ. Each row is its own set of literals, so editing the
        // operands here leaves that PREMIUM row unchanged, and the reverse also holds.
        new GenericLevel(29, 45,
        new LevelTaskData(OperationType.ADDITION, 10),
        new LevelTaskData(OperationType.SUBTRACT, 3),
        new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 4), 0, 50, new int[] { 7, 8, 15 }, 60, LevelType.SOCIAL, false);
        // This row and the next share the second integer 21, all four tasks and every trailing
        // value except the array. They differ only in the first integer, 22 against 26, and in the
        // first two array values. The task list ADDITION 5, DIVIDE 5, DIVIDE -2, DIVIDE 3 also
        // forms the standard PREMIUM row that starts 29, 21. Operands are signed, so DIVIDE is
        // handed -2 here in the same way it is handed positive values elsewhere.
        new GenericLevel(22, 21,
        new LevelTaskData(OperationType.ADDITION, 5),
        new LevelTaskData(OperationType.DIVIDE, 5),
        new LevelTaskData(OperationType.DIVIDE, -2), new LevelTaskData(OperationType.DIVIDE, 3), 0, 50, new int[] { 8, 9, 15 }, 60, LevelType.SOCIAL, false);
        // Its array, { 9, 10, 15 }, continues the one-step climb of the bonus arrays from the
        // previous row's { 8, 9, 15 }. Apart from that and the first integer, it repeats the
        // previous row.
        new GenericLevel(26, 21,
        new LevelTaskData(OperationType.ADDITION, 5),
        new LevelTaskData(OperationType.DIVIDE, 5),
        new LevelTaskData(OperationType.DIVIDE, -2), new LevelTaskData(OperationType.DIVIDE, 3), 0, 50, new int[] { 9, 10, 15 }, 60, LevelType.SOCIAL, false);
        // The task list ADDITION 1, MULTIPLY -2, MULTIPLY 3, DIVIDE -5 recurs three times in the
        // standard list: in a PREMIUM row starting 20, 27, a FREE row starting 10, 27 and a
        // PREMIUM row starting 17, 27. All four rows share 27 as the second integer, so the same
        // tasks appear under SOCIAL, FREE and PREMIUM with only the first integer and trailing
        // values changed.
        new GenericLevel(11, 27,
        new LevelTaskData(OperationType.ADDITION, 1),
        new LevelTaskData(OperationType.MULTIPLY, -2),
        new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, -5), 0, 50, new int[] { 10, 11, 15 }, 60, LevelType.SOCIAL, false);

    }





    /// <summary>
    /// Unity calls Awake once per component instance when that instance is loaded, before Start
    /// runs on the scene's components. The level rows therefore exist by the time other scripts'
    /// Start methods execute. Nothing here tests whether the rows were built before. A second
    /// LevelDataLoader in the scene, or a fresh instance of this object, runs all three loaders
    /// again and constructs every row a further time.
    /// </summary>
    void Awake()
    {
        // The three loaders run synchronously one after another, bonus first. Constructors
        // therefore execute in the exact written order of calls and rows, and anything in
        // GenericLevel that depends on construction order sees the SOCIAL rows before all others.
        loadBonusLevels();
        // Runs second, so its 154 FREE and PREMIUM rows are constructed after the five SOCIAL rows
        // and before any PACK1 row. Moving this call changes that position for every standard row
        // at once.
        loadStandardLevels();
        // Runs last, so its 101 PACK1 rows follow every other row. If a constructor throws partway
        // through any loader, Awake stops there: rows already constructed stay built, while the
        // remaining rows and any later loaders never run.
        loadLevelPack1Levels();

    }

    /// <summary>
    /// Constructs 154 rows, each FREE or PREMIUM. The first six rows are FREE. After them the list
    /// alternates one PREMIUM row with a pair of FREE rows and ends on a PREMIUM row, giving 50
    /// PREMIUM and 104 FREE rows. Every PREMIUM row passes 0 as its fifth argument. Each FREE pair
    /// shares one positive fifth value that grows from pair to pair. The cadence is kept only by
    /// row order, so inserting or deleting a single row moves every later row out of step with it.
    /// </summary>
    private void loadStandardLevels()
    {

        // The only FREE row whose fifth argument is 0; every later FREE row passes a positive
        // value there. Its task list, ADDITION 1, SUBTRACT 1, MULTIPLY 2, DIVIDE 2, is reused
        // unchanged by several later FREE rows, such as those starting 6, 15 and 4, 14. Each of
        // those rows has different starting integers and trailing values.
        new GenericLevel(5, 9, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 2), 0, 8, new int[] { 2, 3, 15 }, 500, LevelType.FREE, false);
        // The fifth argument moves from 0 to 1 at this row and stays 1 for the next. The three
        // rows after that all pass 6, and only from the first PREMIUM row onward do FREE rows
        // share that value in strict pairs. The task list here holds SUBTRACT twice, with operands
        // 2 and 1.
        new GenericLevel(6, 10, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 2), 1, 8, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(19, 9, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 2), 1, 8, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(6, 15, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 2), 6, 9, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(12, 8, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 3), 6, 8, new int[] { 2, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(3, 14, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 3), 6, 9, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        // First PREMIUM row. Its tasks are listed DIVIDE, ADDITION, ADDITION, MULTIPLY, so the
        // constructor receives them in this order rather than grouped by OperationType. The FREE
        // row starting 48, 11 likewise begins with DIVIDE 8, followed by MULTIPLY, ADDITION and
        // SUBTRACT.
        new GenericLevel(0, 23, new LevelTaskData(OperationType.DIVIDE, 2), new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.MULTIPLY, 11), 0, 11, new int[] { 6, 7, 15 }, 40, LevelType.PREMIUM, false);
        // This FREE pair shares the fifth argument 12. From here the value rises by exactly 4 per
        // pair, 16, 20, 24 and so on through 176, before the steps widen near the end of the list.
        // A new pair slotted in mid-list needs its own value between its neighbours to keep that
        // progression.
        new GenericLevel(4, 3, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, 4), 12, 8, new int[] { 2, 5, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(4, 14, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 2), 12, 9, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        // SUBTRACT 0 appears here, and later rows use ADDITION 0 and MULTIPLY 0. The loader builds
        // and passes a zero-operand task like any other, so the row still hands the constructor
        // four LevelTaskData values.
        new GenericLevel(14, 37, new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.SUBTRACT, 0), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, 2), 0, 11, new int[] { 4, 5, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(48, 11, new LevelTaskData(OperationType.DIVIDE, 8), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 8), 16, 11, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(1, 0, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 3), 16, 8, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        // Two ADDITION and two SUBTRACT tasks, with operands 9, 5, 7 and 13, and no MULTIPLY or
        // DIVIDE. A row need not include every OperationType, and nothing here requires one.
        new GenericLevel(9, 8, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.SUBTRACT, 13), 0, 12, new int[] { 5, 7, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(0, 2, new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 3), 20, 9, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(8, 6, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 3), 20, 8, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(3, 51, new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.MULTIPLY, 4), new LevelTaskData(OperationType.MULTIPLY, 6), new LevelTaskData(OperationType.DIVIDE, 3), 0, 11, new int[] { 3, 5, 15 }, 40, LevelType.PREMIUM, false);
        // Starting integers may be negative, as -1 here. Later standard rows go as low as -33 in
        // the first position and -11 in the second.
        new GenericLevel(-1, 2, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 3), 24, 10, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(8, 5, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.DIVIDE, 2), new LevelTaskData(OperationType.DIVIDE, 3), 24, 9, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        // ADDITION 0 leads this task list. A later PREMIUM row repeats all four tasks and the
        // second integer 11, with first integer 72 instead of 66 and a different array.
        new GenericLevel(66, 11, new LevelTaskData(OperationType.ADDITION, 0), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.MULTIPLY, 4), new LevelTaskData(OperationType.DIVIDE, 3), 0, 14, new int[] { 7, 9, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(11, 4, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.DIVIDE, 2), 28, 8, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        // A FREE row passing 40 as its ninth argument. In this part of the list FREE rows mostly
        // pass 50 there and PREMIUM rows 40, but the value is written per row and is not derived
        // from the LevelType.
        new GenericLevel(24, 15, new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, 5), 28, 12, new int[] { 3, 5, 15 }, 40, LevelType.FREE, false);
        new GenericLevel(17, 20, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.SUBTRACT, 0), new LevelTaskData(OperationType.MULTIPLY, 0), new LevelTaskData(OperationType.DIVIDE, 2), 0, 12, new int[] { 5, 6, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(1, 12, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 2), 32, 9, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(11, 7, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 2), 32, 8, new int[] { 2, 5, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(20, 27, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.MULTIPLY, -2), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, -5), 0, 12, new int[] { 4, 6, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(9, 11, new LevelTaskData(OperationType.SUBTRACT, 4), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 2), 36, 11, new int[] { 3, 5, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(13, 6, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.SUBTRACT, 2), 36, 8, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(29, 21, new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.DIVIDE, 5), new LevelTaskData(OperationType.DIVIDE, -2), new LevelTaskData(OperationType.DIVIDE, 3), 0, 15, new int[] { 7, 8, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(15, 6, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.DIVIDE, 5), new LevelTaskData(OperationType.DIVIDE, 3), new LevelTaskData(OperationType.DIVIDE, 2), 40, 9, new int[] { 2, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(1, 30, new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.MULTIPLY, 2), 40, 9, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(20, 35, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 3), 0, 13, new int[] { 5, 6, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(5, 20, new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.MULTIPLY, 3), 44, 8, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(14, 21, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, 2), 44, 8, new int[] { 2, 5, 15 }, 50, LevelType.FREE, false);
        // Negative multipliers combine here with a starting value of -3. A later PREMIUM row
        // starting -4, 89 carries the same four tasks, SUBTRACT 1, MULTIPLY 5, MULTIPLY -2,
        // MULTIPLY 3, with different sixth argument and array.
        new GenericLevel(-3, 89, new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.MULTIPLY, -2), new LevelTaskData(OperationType.MULTIPLY, 3), 0, 12, new int[] { 4, 6, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(8, 7, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, 2), 48, 8, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(9, 22, new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 4), new LevelTaskData(OperationType.DIVIDE, 2), 48, 11, new int[] { 4, 5, 15 }, 40, LevelType.FREE, false);
        // At 141, this PREMIUM row has the largest first integer in the standard list. It also
        // carries MULTIPLY 0 among its tasks.
        new GenericLevel(141, 27, new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.MULTIPLY, 0), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, 6), 0, 13, new int[] { 3, 4, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(-2, 2, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, -2), 52, 9, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(2, -2, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.MULTIPLY, -2), new LevelTaskData(OperationType.DIVIDE, 2), 52, 9, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(36, 45, new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 4), 0, 13, new int[] { 5, 6, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(16, 9, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 2), 56, 8, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(14, 10, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 2), 56, 8, new int[] { 2, 3, 15 }, 80, LevelType.FREE, false);
        new GenericLevel(10, 87, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 4), new LevelTaskData(OperationType.DIVIDE, 3), 0, 14, new int[] { 7, 8, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(21, 9, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 2), 60, 10, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(5, 8, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 3), 60, 8, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        // -28 here and -33 in the PREMIUM row two cadence steps later are the most negative first
        // integers in the standard list. Both rows share the second integer 10 and the tasks
        // ADDITION 8, SUBTRACT 3, MULTIPLY -2, DIVIDE -5, and differ only in the first integer,
        // sixth argument and array.
        new GenericLevel(-28, 10, new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.MULTIPLY, -2), new LevelTaskData(OperationType.DIVIDE, -5), 0, 16, new int[] { 6, 7, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(18, 14, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 3), 64, 10, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(22, 45, new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 4), 64, 11, new int[] { 4, 5, 15 }, 40, LevelType.FREE, false);
        new GenericLevel(-12, 6, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.DIVIDE, 2), new LevelTaskData(OperationType.DIVIDE, 6), 0, 11, new int[] { 3, 4, 15 }, 40, LevelType.PREMIUM, false);
        // The second integer 3 and the four tasks match the FREE row starting 4, 3 near the top of
        // the list. Only the first integer and the fifth and sixth arguments change. Many FREE
        // rows from here down pair up in this way with an earlier FREE row of the same second
        // integer, such as 3, 2 with 0, 2 and 16, 6 with 8, 6.
        new GenericLevel(10, 3, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, 4), 68, 9, new int[] { 2, 5, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(9, 14, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 2), 68, 9, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(-33, 10, new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.MULTIPLY, -2), new LevelTaskData(OperationType.DIVIDE, -5), 0, 11, new int[] { 4, 5, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(3, 2, new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 3), 72, 8, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(16, 6, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 3), 72, 9, new int[] { 2, 5, 15 }, 50, LevelType.FREE, false);
        // DIVIDE 1 is passed as an ordinary task. Operands of 1 and -1 with MULTIPLY and DIVIDE
        // become common in the rows further down.
        new GenericLevel(4, 35, new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.MULTIPLY, 4), new LevelTaskData(OperationType.DIVIDE, 1), 0, 14, new int[] { 6, 7, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(9, 15, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 2), 76, 10, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(9, 2, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 3), 76, 10, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(-4, 89, new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.MULTIPLY, -2), new LevelTaskData(OperationType.MULTIPLY, 3), 0, 13, new int[] { 5, 6, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(11, 5, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.DIVIDE, 2), new LevelTaskData(OperationType.DIVIDE, 3), 80, 8, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(10, 27, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.MULTIPLY, -2), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, -5), 80, 14, new int[] { 6, 7, 15 }, 40, LevelType.FREE, false);
        new GenericLevel(17, 27, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.MULTIPLY, -2), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, -5), 0, 17, new int[] { 5, 7, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(14, 4, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.DIVIDE, 2), 84, 8, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(20, 12, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 2), 84, 10, new int[] { 2, 5, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(72, 6, new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.MULTIPLY, 0), new LevelTaskData(OperationType.DIVIDE, 3), 0, 13, new int[] { 5, 6, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(5, 7, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 2), 88, 10, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(7, 11, new LevelTaskData(OperationType.SUBTRACT, 4), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 2), 88, 8, new int[] { 2, 5, 15 }, 50, LevelType.FREE, false);
        // This row has second integer -11 and MULTIPLY -2. A later PREMIUM row starting 11, -11
        // repeats these four tasks, so negative second integers occur in PREMIUM rows as well as
        // in the two FREE rows starting 2, -2 and -10, -3.
        new GenericLevel(20, -11, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, -2), new LevelTaskData(OperationType.DIVIDE, 3), 0, 13, new int[] { 3, 4, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(15, 6, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.SUBTRACT, 2), 92, 9, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(10, 31, new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.MULTIPLY, -2), 92, 11, new int[] { 4, 5, 15 }, 40, LevelType.FREE, false);
        // This task list, ADDITION 9, SUBTRACT 5, MULTIPLY 0, DIVIDE 6, appears three times with
        // second integer 11: here, in the FREE row starting 86, 11 and in the PREMIUM row starting
        // 102, 11. Each of the three rows uses a different first integer.
        new GenericLevel(93, 11, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, 0), new LevelTaskData(OperationType.DIVIDE, 6), 0, 14, new int[] { 5, 6, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(24, 6, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.DIVIDE, 5), new LevelTaskData(OperationType.DIVIDE, 3), new LevelTaskData(OperationType.DIVIDE, 2), 96, 8, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(11, 30, new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.MULTIPLY, 2), 96, 9, new int[] { 2, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(72, 11, new LevelTaskData(OperationType.ADDITION, 0), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.MULTIPLY, 4), new LevelTaskData(OperationType.DIVIDE, 3), 0, 14, new int[] { 6, 7, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(6, 20, new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.MULTIPLY, 3), 100, 9, new int[] { 2, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(3, 0, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 3), 100, 10, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(11, 51, new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.MULTIPLY, 4), new LevelTaskData(OperationType.MULTIPLY, 6), new LevelTaskData(OperationType.DIVIDE, 3), 0, 15, new int[] { 6, 7, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(4, 21, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, 2), 104, 9, new int[] { 2, 4, 15 }, 50, LevelType.FREE, false);
        // A FREE row whose tasks, MULTIPLY 0 included, match the PREMIUM rows before and after it
        // that start 93, 11 and 102, 11. LevelType is set per row, so the same task list is FREE
        // in one row and PREMIUM in others.
        new GenericLevel(86, 11, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, 0), new LevelTaskData(OperationType.DIVIDE, 6), 104, 13, new int[] { 5, 7, 15 }, 40, LevelType.FREE, false);
        new GenericLevel(11, -11, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, -2), new LevelTaskData(OperationType.DIVIDE, 3), 0, 16, new int[] { 5, 6, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(2, 7, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, 2), 108, 10, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(8, 20, new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, 2), 108, 10, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(102, 11, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, 0), new LevelTaskData(OperationType.DIVIDE, 6), 0, 13, new int[] { 4, 5, 15 }, 40, LevelType.PREMIUM, false);
        new GenericLevel(2, 7, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 2), 112, 8, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        // Its four tasks and second integer 35 match the PREMIUM row starting 4, 35, DIVIDE 1
        // included. Here they are FREE and carry the positive fifth argument 112 shared with the
        // row before.
        new GenericLevel(7, 35, new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.MULTIPLY, 4), new LevelTaskData(OperationType.DIVIDE, 1), 112, 12, new int[] { 6, 7, 15 }, 40, LevelType.FREE, false);
        // From this PREMIUM row to the end of the list, every row, FREE or PREMIUM, passes 50 as
        // the ninth argument; before it, each PREMIUM row passes 40. This row also ends on DIVIDE
        // -1, the first appearance of that task in the list.
        new GenericLevel(3, 12, new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.MULTIPLY, 6), new LevelTaskData(OperationType.DIVIDE, -1), 0, 10, new int[] { 3, 4, 15 }, 50, LevelType.PREMIUM, false);
        new GenericLevel(20, 6, new LevelTaskData(OperationType.ADDITION, 6), new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.SUBTRACT, 4), 116, 10, new int[] { 4, 5, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(6, 4, new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 1), new LevelTaskData(OperationType.DIVIDE, -1), 116, 12, new int[] { 2, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(34, 6, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.DIVIDE, 7), new LevelTaskData(OperationType.DIVIDE, 1), new LevelTaskData(OperationType.DIVIDE, 5), 0, 12, new int[] { 3, 7, 15 }, 50, LevelType.PREMIUM, false);
        // Both starting integers are negative, -10 and -3, which happens in no other row of the
        // standard list. The task list also holds SUBTRACT 20, the largest operand in this list,
        // and ends on MULTIPLY -1.
        new GenericLevel(-10, -3, new LevelTaskData(OperationType.ADDITION, 13), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.SUBTRACT, 20), new LevelTaskData(OperationType.MULTIPLY, -1), 120, 10, new int[] { 2, 3, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(5, 12, new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, -1), new LevelTaskData(OperationType.DIVIDE, 2), 120, 11, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(16, 11, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.DIVIDE, 8), new LevelTaskData(OperationType.DIVIDE, -1), 0, 13, new int[] { 3, 4, 15 }, 50, LevelType.PREMIUM, false);
        // Like the two rows before it, this row uses MULTIPLY -1. Sign-changing tasks are passed
        // like any other and still count as one of the row's four tasks.
        new GenericLevel(12, 1, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.MULTIPLY, -1), new LevelTaskData(OperationType.DIVIDE, 4), new LevelTaskData(OperationType.DIVIDE, 3), 124, 9, new int[] { 2, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(18, 1, new LevelTaskData(OperationType.ADDITION, 6), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 6), new LevelTaskData(OperationType.DIVIDE, 2), 124, 9, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(6, 10, new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.MULTIPLY, 9), new LevelTaskData(OperationType.DIVIDE, -1), new LevelTaskData(OperationType.DIVIDE, 2), 0, 12, new int[] { 4, 6, 15 }, 50, LevelType.PREMIUM, false);
        new GenericLevel(8, 1, new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, 8), new LevelTaskData(OperationType.DIVIDE, 3), 128, 11, new int[] { 2, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(5, 16, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.MULTIPLY, 8), new LevelTaskData(OperationType.DIVIDE, 2), 128, 10, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(3, 8, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.MULTIPLY, 10), new LevelTaskData(OperationType.DIVIDE, 2), 0, 13, new int[] { 4, 5, 15 }, 50, LevelType.PREMIUM, false);
        new GenericLevel(2, 8, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.SUBTRACT, 6), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.MULTIPLY, 10), 132, 10, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(18, 16, new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.SUBTRACT, 4), new LevelTaskData(OperationType.DIVIDE, 5), new LevelTaskData(OperationType.DIVIDE, 3), 132, 13, new int[] { 2, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(7, 16, new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.MULTIPLY, 1), new LevelTaskData(OperationType.DIVIDE, -1), 0, 10, new int[] { 4, 5, 15 }, 50, LevelType.PREMIUM, false);
        new GenericLevel(5, 2, new LevelTaskData(OperationType.SUBTRACT, 9), new LevelTaskData(OperationType.MULTIPLY, -1), new LevelTaskData(OperationType.MULTIPLY, 9), new LevelTaskData(OperationType.DIVIDE, 7), 136, 13, new int[] { 4, 6, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(8, 14, new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.SUBTRACT, 4), new LevelTaskData(OperationType.DIVIDE, 3), new LevelTaskData(OperationType.DIVIDE, 9), 136, 11, new int[] { 3, 8, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(12, 16, new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.MULTIPLY, -1), new LevelTaskData(OperationType.DIVIDE, 4), 0, 13, new int[] { 4, 6, 15 }, 50, LevelType.PREMIUM, false);
        new GenericLevel(17, 5, new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.DIVIDE, 7), new LevelTaskData(OperationType.DIVIDE, 2), 140, 12, new int[] { 3, 7, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(0, 7, new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.MULTIPLY, 7), new LevelTaskData(OperationType.DIVIDE, 8), 140, 11, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(11, 14, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.MULTIPLY, 6), 0, 12, new int[] { 3, 6, 15 }, 50, LevelType.PREMIUM, false);
        new GenericLevel(2, 10, new LevelTaskData(OperationType.ADDITION, 6), new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.MULTIPLY, 1), 144, 15, new int[] { 4, 5, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(20, 18, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.MULTIPLY, -1), 144, 13, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(14, 6, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.SUBTRACT, 9), new LevelTaskData(OperationType.MULTIPLY, 8), new LevelTaskData(OperationType.DIVIDE, 9), 0, 15, new int[] { 5, 6, 15 }, 50, LevelType.PREMIUM, false);
        new GenericLevel(6, 12, new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.MULTIPLY, -1), new LevelTaskData(OperationType.DIVIDE, 7), 148, 12, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(18, 7, new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.MULTIPLY, 7), new LevelTaskData(OperationType.DIVIDE, 3), 148, 14, new int[] { 4, 5, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(19, 2, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.DIVIDE, 3), 0, 14, new int[] { 4, 5, 15 }, 50, LevelType.PREMIUM, false);
        new GenericLevel(11, 8, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.DIVIDE, 3), new LevelTaskData(OperationType.DIVIDE, 4), 152, 13, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(1, 3, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.DIVIDE, 8), 152, 16, new int[] { 5, 6, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(11, 13, new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, 5), 0, 13, new int[] { 3, 4, 15 }, 50, LevelType.PREMIUM, false);
        new GenericLevel(7, 10, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.SUBTRACT, 9), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.MULTIPLY, -1), 156, 14, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(3, 19, new LevelTaskData(OperationType.SUBTRACT, 4), new LevelTaskData(OperationType.SUBTRACT, 6), new LevelTaskData(OperationType.MULTIPLY, -1), new LevelTaskData(OperationType.DIVIDE, 7), 156, 17, new int[] { 5, 6, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(19, 6, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.SUBTRACT, 4), new LevelTaskData(OperationType.DIVIDE, 3), 0, 14, new int[] { 4, 5, 15 }, 50, LevelType.PREMIUM, false);
        new GenericLevel(2, 0, new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.MULTIPLY, 6), new LevelTaskData(OperationType.MULTIPLY, 2), 160, 12, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(14, 6, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.DIVIDE, -1), new LevelTaskData(OperationType.DIVIDE, 2), 160, 15, new int[] { 4, 5, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(5, 2, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.SUBTRACT, 6), new LevelTaskData(OperationType.MULTIPLY, 4), new LevelTaskData(OperationType.DIVIDE, 6), 0, 12, new int[] { 3, 4, 15 }, 50, LevelType.PREMIUM, false);
        new GenericLevel(18, 3, new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.MULTIPLY, -1), 164, 16, new int[] { 5, 6, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(16, 13, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, 4), new LevelTaskData(OperationType.DIVIDE, 1), 164, 13, new int[] { 3, 7, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(0, 7, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.MULTIPLY, -1), new LevelTaskData(OperationType.DIVIDE, 10), new LevelTaskData(OperationType.DIVIDE, 2), 0, 17, new int[] { 5, 6, 15 }, 50, LevelType.PREMIUM, false);
        new GenericLevel(7, 12, new LevelTaskData(OperationType.ADDITION, 6), new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.SUBTRACT, 9), new LevelTaskData(OperationType.MULTIPLY, 2), 168, 14, new int[] { 4, 5, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(0, 17, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.MULTIPLY, -1), new LevelTaskData(OperationType.MULTIPLY, 3), 168, 17, new int[] { 5, 6, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(20, 6, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, -1), new LevelTaskData(OperationType.DIVIDE, 7), 0, 13, new int[] { 4, 6, 15 }, 50, LevelType.PREMIUM, false);
        new GenericLevel(18, 6, new LevelTaskData(OperationType.ADDITION, 6), new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.MULTIPLY, 3), 172, 16, new int[] { 3, 5, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(15, 9, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.DIVIDE, 10), 172, 14, new int[] { 4, 7, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(15, 0, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.MULTIPLY, 4), new LevelTaskData(OperationType.DIVIDE, 1), 0, 16, new int[] { 5, 7, 15 }, 50, LevelType.PREMIUM, false);
        new GenericLevel(1, 5, new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 10), new LevelTaskData(OperationType.MULTIPLY, 8), 176, 13, new int[] { 4, 5, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(13, 4, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, 4), 176, 14, new int[] { 4, 5, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(7, 12, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, 2), new LevelTaskData(OperationType.DIVIDE, 4), 0, 13, new int[] { 3, 4, 15 }, 50, LevelType.PREMIUM, false);
        // The shared fifth argument jumps from 176 to 186 at this pair, ending the run of steps of
        // 4. The remaining FREE pairs use 196, 202, 222, 252, 282 and 350, in that order.
        new GenericLevel(4, 0, new LevelTaskData(OperationType.ADDITION, 6), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, 9), new LevelTaskData(OperationType.MULTIPLY, 8), 186, 15, new int[] { 3, 7, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(9, 19, new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, -1), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 3), 186, 13, new int[] { 4, 5, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(1, 20, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.MULTIPLY, 7), 0, 16, new int[] { 5, 6, 15 }, 50, LevelType.PREMIUM, false);
        new GenericLevel(3, 8, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.MULTIPLY, 4), new LevelTaskData(OperationType.DIVIDE, 2), 196, 18, new int[] { 5, 6, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(6, 11, new LevelTaskData(OperationType.SUBTRACT, 4), new LevelTaskData(OperationType.SUBTRACT, 10), new LevelTaskData(OperationType.DIVIDE, 2), new LevelTaskData(OperationType.DIVIDE, -1), 196, 14, new int[] { 4, 5, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(14, 16, new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, 9), 0, 15, new int[] { 5, 6, 15 }, 50, LevelType.PREMIUM, false);
        new GenericLevel(5, 11, new LevelTaskData(OperationType.SUBTRACT, 6), new LevelTaskData(OperationType.MULTIPLY, 9), new LevelTaskData(OperationType.DIVIDE, 3), new LevelTaskData(OperationType.DIVIDE, 1), 202, 15, new int[] { 4, 9, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(15, 17, new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.DIVIDE, -1), new LevelTaskData(OperationType.DIVIDE, 8), 202, 15, new int[] { 5, 7, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(6, 19, new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.MULTIPLY, 8), new LevelTaskData(OperationType.DIVIDE, -1), 0, 14, new int[] { 4, 8, 15 }, 50, LevelType.PREMIUM, false);
        new GenericLevel(14, 0, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.SUBTRACT, 9), new LevelTaskData(OperationType.SUBTRACT, 6), new LevelTaskData(OperationType.SUBTRACT, 2), 222, 12, new int[] { 3, 4, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(0, 15, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.SUBTRACT, 6), new LevelTaskData(OperationType.MULTIPLY, 2), 222, 12, new int[] { 4, 5, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(16, 0, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.DIVIDE, 10), new LevelTaskData(OperationType.DIVIDE, 4), 0, 13, new int[] { 3, 4, 15 }, 50, LevelType.PREMIUM, false);
        // Its sixth argument, 20, exceeds that of every earlier row in the standard list. Only the
        // two FREE rows that share the fifth argument 350 go higher, with 21 and 25.
        new GenericLevel(2, 16, new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.MULTIPLY, -1), new LevelTaskData(OperationType.DIVIDE, -1), new LevelTaskData(OperationType.DIVIDE, 7), 252, 20, new int[] { 6, 8, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(0, 4, new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.MULTIPLY, 9), new LevelTaskData(OperationType.DIVIDE, 2), 252, 12, new int[] { 3, 6, 15}, 50, LevelType.FREE, false);
        new GenericLevel(17, 2, new LevelTaskData(OperationType.SUBTRACT, 6), new LevelTaskData(OperationType.SUBTRACT, 10), new LevelTaskData(OperationType.MULTIPLY, 8), new LevelTaskData(OperationType.DIVIDE, 7), 0, 15, new int[] { 4, 5, 15 }, 50, LevelType.PREMIUM, false);
        new GenericLevel(7, 18, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.SUBTRACT, 9), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.DIVIDE, 10), 282, 16, new int[] { 5, 7, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(19, 4, new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.DIVIDE, 4), new LevelTaskData(OperationType.DIVIDE, 6), 282, 14, new int[] { 5, 6, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(18, 14, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.SUBTRACT, 10), new LevelTaskData(OperationType.SUBTRACT, 9), new LevelTaskData(OperationType.DIVIDE, 5), 0, 15, new int[] { 4, 7, 15 }, 50, LevelType.PREMIUM, false);
        // This pair shares 350, the largest fifth argument in the file. The two rows carry the
        // highest sixth arguments of the standard list, 21 here and 25 in the next row.
        new GenericLevel(0, 15, new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.MULTIPLY, 7), new LevelTaskData(OperationType.DIVIDE, 6), 350, 21, new int[] { 5, 7, 15 }, 50, LevelType.FREE, false);
        new GenericLevel(19, 5, new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.ADDITION, 6), new LevelTaskData(OperationType.SUBTRACT, 6), new LevelTaskData(OperationType.MULTIPLY, 9), 350, 25, new int[] { 7, 9, 15 }, 50, LevelType.FREE, false);
        // The final standard row, and the only standard row whose array does not end in 15. It
        // passes { 4, 8, 9 }, the strictly ascending three-value shape that every PACK1 row uses.
        new GenericLevel(19, 20, new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.MULTIPLY, 1), new LevelTaskData(OperationType.DIVIDE, -1), 0, 15, new int[] { 4, 8, 9 }, 50, LevelType.PREMIUM, false);

    }

    /// <summary>
    /// Constructs the 101 PACK1 rows. Every row passes 0 and 10 as the fifth and sixth arguments,
    /// 50 as the ninth, and a strictly ascending three-element array. Unlike the standard list, the
    /// pack's rows differ only in their starting integers, tasks and array. They carry no FREE or
    /// PREMIUM cadence, so rows can be reordered here without breaking a positional pattern, though
    /// construction order still follows the written order.
    /// </summary>
    private void loadLevelPack1Levels()
    {

        // The pack opens with starting integers 18 and 0 and the array { 5, 7, 8 }. No pack array
        // contains the 15 that ends nearly every array in the other two sets.
        new GenericLevel(18, 0,  new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.DIVIDE, 8), 0, 10, new int[] { 5, 7, 8 }, 50, LevelType.PACK1, false);
        new GenericLevel(3, 6, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.MULTIPLY, -1), new LevelTaskData(OperationType.MULTIPLY, 6), 0, 10, new int[] { 2, 4, 6 }, 50, LevelType.PACK1, false);
        new GenericLevel(2,3, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.MULTIPLY, 3), 0, 10, new int[] { 3, 4, 5 }, 50, LevelType.PACK1, false);
        new GenericLevel(1, 7, new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.MULTIPLY, 9), new LevelTaskData(OperationType.MULTIPLY, -1), new LevelTaskData(OperationType.DIVIDE, 4), 0, 10, new int[] { 2, 4, 6 }, 50, LevelType.PACK1, false);
        // DIVIDE -8 ends this task list. Negative divisors recur across the pack, with -10, -6,
        // -3, -13 and -1 also appearing.
        new GenericLevel(26, 12, new LevelTaskData(OperationType.ADDITION, 12), new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.SUBTRACT, 6), new LevelTaskData(OperationType.DIVIDE, -8), 0, 10, new int[] { 4, 5, 7 }, 50, LevelType.PACK1, false);
        // Both DIVIDE tasks have negative operands, -10 then -8, after SUBTRACT 1 and MULTIPLY -2.
        // The second integer, -20, is also negative.
        new GenericLevel(6, -20, new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, -2), new LevelTaskData(OperationType.DIVIDE, -10), new LevelTaskData(OperationType.DIVIDE, -8), 0, 10, new int[] { 7, 8, 9 }, 50, LevelType.PACK1, false);
        // Both starting integers are negative, -17 and -16. The pack has one other such row,
        // starting -21, -34.
        new GenericLevel(-17, -16, new LevelTaskData(OperationType.ADDITION, 16), new LevelTaskData(OperationType.SUBTRACT, 17), new LevelTaskData(OperationType.DIVIDE, -10), new LevelTaskData(OperationType.DIVIDE, -1), 0, 10, new int[] { 3, 4, 5 }, 50, LevelType.PACK1, false);
        new GenericLevel(19, 16, new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.SUBTRACT, 6), new LevelTaskData(OperationType.DIVIDE, -1), new LevelTaskData(OperationType.DIVIDE, 5), 0, 10, new int[] { 2, 3, 5 }, 50, LevelType.PACK1, false);
        new GenericLevel(21, -20, new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.SUBTRACT, 14), new LevelTaskData(OperationType.MULTIPLY, -4), 0, 10, new int[] { 3, 6, 7 }, 50, LevelType.PACK1, false);
        // -41 is the most negative second integer in the file. It pairs with the tasks ADDITION 4,
        // SUBTRACT 7, SUBTRACT 14, MULTIPLY -7.
        new GenericLevel(3, -41, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.SUBTRACT, 14), new LevelTaskData(OperationType.MULTIPLY, -7), 0, 10, new int[] { 4, 5, 6 }, 50, LevelType.PACK1, false);
        new GenericLevel(1, 16, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.SUBTRACT, 4), new LevelTaskData(OperationType.MULTIPLY, -1), new LevelTaskData(OperationType.MULTIPLY, 2), 0, 10, new int[] { 3, 4, 5 }, 50, LevelType.PACK1, false);
        new GenericLevel(2, 17, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, 8), new LevelTaskData(OperationType.DIVIDE, 8), 0, 10, new int[] { 5, 6, 7 }, 50, LevelType.PACK1, false);
        // Repeats the earlier pack row that starts 2, 3 value for value. It is still constructed
        // as a separate GenericLevel, so the constructor receives two identical sets of arguments.
        new GenericLevel(2, 3, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.MULTIPLY, 3), 0, 10, new int[] { 3, 4, 5 }, 50, LevelType.PACK1, false);
        new GenericLevel(6, 5, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.MULTIPLY, 8), 0, 10, new int[] { 5, 7, 8 }, 50, LevelType.PACK1, false);
        new GenericLevel(18, 4, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.DIVIDE, 5), 0, 10, new int[] { 3, 5, 7 }, 50, LevelType.PACK1, false);
        new GenericLevel(5, 18, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.DIVIDE, 5), 0, 10, new int[] { 5, 6, 7 }, 50, LevelType.PACK1, false);
        new GenericLevel(19, 5, new LevelTaskData(OperationType.ADDITION, 6), new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.SUBTRACT, 10), new LevelTaskData(OperationType.DIVIDE, -1), 0, 10, new int[] { 3, 4, 5}, 50, LevelType.PACK1, false);
        new GenericLevel(2, 4, new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.MULTIPLY, 8), new LevelTaskData(OperationType.MULTIPLY, 7), new LevelTaskData(OperationType.DIVIDE, 6), 0, 10, new int[] { 4, 7, 8 }, 50, LevelType.PACK1, false);
        new GenericLevel(16, 3, new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.MULTIPLY, 10), new LevelTaskData(OperationType.DIVIDE, 6), 0, 10, new int[] { 5, 6, 7 }, 50, LevelType.PACK1, false);
        // The second integer here is 0, followed by the tasks DIVIDE -1 and DIVIDE 3. Starting
        // integers of 0 occur in both positions across the pack.
        new GenericLevel(4, 0, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.DIVIDE, -1), new LevelTaskData(OperationType.DIVIDE, 3), 0, 10, new int[] { 2, 4, 5 }, 50, LevelType.PACK1, false);
        new GenericLevel(11, 5, new LevelTaskData(OperationType.SUBTRACT, 9), new LevelTaskData(OperationType.MULTIPLY, 4), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.DIVIDE, 7), 0, 10, new int[] { 3, 4, 6 }, 50, LevelType.PACK1, false);
        new GenericLevel(1, 16, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.MULTIPLY, 6), new LevelTaskData(OperationType.MULTIPLY, 7), new LevelTaskData(OperationType.MULTIPLY, 2), 0, 10, new int[] { 3, 4, 5 }, 50, LevelType.PACK1, false);
        new GenericLevel(9, 15, new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.SUBTRACT, 6), new LevelTaskData(OperationType.MULTIPLY, 4), 0, 10, new int[] { 2, 3, 4 }, 50, LevelType.PACK1, false);
        new GenericLevel(15, 9, new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.ADDITION, 6), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 9), 0, 10, new int[] { 4, 8, 9 }, 50, LevelType.PACK1, false);
        new GenericLevel(12, 9, new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.MULTIPLY, 1), new LevelTaskData(OperationType.DIVIDE, 2), 0, 10, new int[] { 3, 4, 5}, 50, LevelType.PACK1, false);
        new GenericLevel(20, 2, new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 7), new LevelTaskData(OperationType.DIVIDE, 6), new LevelTaskData(OperationType.DIVIDE, 3), 0, 10, new int[] { 4, 7, 8 }, 50, LevelType.PACK1, false);
        // Operands above 10 occur in the pack, here ADDITION 20, ADDITION 16 and SUBTRACT 19. The
        // last pack row also uses 20, the largest operand in the file.
        new GenericLevel(36, 29, new LevelTaskData(OperationType.ADDITION, 20), new LevelTaskData(OperationType.ADDITION, 16), new LevelTaskData(OperationType.SUBTRACT, 19), new LevelTaskData(OperationType.DIVIDE, 9), 0, 10, new int[] { 6, 7, 8 }, 50, LevelType.PACK1, false);
        new GenericLevel(8, 20, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.MULTIPLY, 4), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.DIVIDE, 2), 0, 10, new int[] { 2, 3, 4 }, 50, LevelType.PACK1, false);
        // The first integer 45 is the largest in the pack. The tasks end with two negative
        // divisors, -10 then -6, after ADDITION 1 and SUBTRACT 16.
        new GenericLevel(45, 4, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 16), new LevelTaskData(OperationType.DIVIDE, -10), new LevelTaskData(OperationType.DIVIDE, -6), 0, 10, new int[] { 6, 7, 8 }, 50, LevelType.PACK1, false);
        new GenericLevel(-2, 12, new LevelTaskData(OperationType.ADDITION, 11), new LevelTaskData(OperationType.MULTIPLY, -1), new LevelTaskData(OperationType.MULTIPLY, -5), new LevelTaskData(OperationType.DIVIDE, 8), 0, 10, new int[] { 4, 6, 8 }, 50, LevelType.PACK1, false);
        new GenericLevel(14, 13, new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.MULTIPLY, 1), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 2), 0, 10, new int[] { 6, 7, 8 }, 50, LevelType.PACK1, false);
        new GenericLevel(1, 9, new LevelTaskData(OperationType.ADDITION, 6), new LevelTaskData(OperationType.SUBTRACT, 10), new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.MULTIPLY, 3), 0, 10, new int[] { 2, 4, 5 }, 50, LevelType.PACK1, false);
        // DIVIDE -13 here and DIVIDE 13 two rows later are the largest-magnitude divisors in the
        // file.
        new GenericLevel(32, 18, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.SUBTRACT, 16), new LevelTaskData(OperationType.SUBTRACT, 9), new LevelTaskData(OperationType.DIVIDE, -13), 0, 10, new int[] { 2, 4, 13 }, 50, LevelType.PACK1, false);
        new GenericLevel(18, 20, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, -1), 0, 10, new int[] { 3, 5, 6 }, 50, LevelType.PACK1, false);
        new GenericLevel(39, 2, new LevelTaskData(OperationType.ADDITION, 11), new LevelTaskData(OperationType.ADDITION, 15), new LevelTaskData(OperationType.DIVIDE, -3), new LevelTaskData(OperationType.DIVIDE, 13), 0, 10, new int[] { 2, 4, 6 }, 50, LevelType.PACK1, false);
        new GenericLevel(20, 9, new LevelTaskData(OperationType.ADDITION, 6), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.DIVIDE, 9), new LevelTaskData(OperationType.DIVIDE, 6), 0, 10, new int[] { 3, 6, 7 }, 50, LevelType.PACK1, false);
        new GenericLevel(14, 15, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.MULTIPLY, 7), new LevelTaskData(OperationType.DIVIDE, 7), new LevelTaskData(OperationType.DIVIDE, 2), 0, 10, new int[] { 3, 4, 5 }, 50, LevelType.PACK1, false);
        new GenericLevel(11, 4, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.SUBTRACT, 6), new LevelTaskData(OperationType.MULTIPLY, 10), new LevelTaskData(OperationType.MULTIPLY, 8), 0, 10, new int[] { 6, 7, 8 }, 50, LevelType.PACK1, false);
        new GenericLevel(2, 16, new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.DIVIDE, 2), new LevelTaskData(OperationType.DIVIDE, 7), new LevelTaskData(OperationType.DIVIDE, -1), 0, 10, new int[] { 3, 4, 6 }, 50, LevelType.PACK1, false);
        new GenericLevel(10, 9, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.SUBTRACT, 10), new LevelTaskData(OperationType.DIVIDE, 7), new LevelTaskData(OperationType.DIVIDE, 10), 0, 10, new int[] { 5, 7, 8 }, 50, LevelType.PACK1, false);
        new GenericLevel(7, 19, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.SUBTRACT, 10), new LevelTaskData(OperationType.DIVIDE, 3), 0, 10, new int[] { 3, 4, 5 }, 50, LevelType.PACK1, false);
        // { 4, 12, 16 } holds the largest values of any pack array and is still strictly
        // ascending, like every other pack array.
        new GenericLevel(3, 6, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.MULTIPLY, 4), new LevelTaskData(OperationType.MULTIPLY, 6), new LevelTaskData(OperationType.DIVIDE, 5), 0, 10, new int[] { 4, 12, 16 }, 50, LevelType.PACK1, false);
        new GenericLevel(12, 4, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.ADDITION, 6), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.MULTIPLY, 4), 0, 10, new int[] { 3, 5, 7 }, 50, LevelType.PACK1, false);
        new GenericLevel(5, 12, new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.DIVIDE, 10), 0, 10, new int[] { 3, 4, 5 }, 50, LevelType.PACK1, false);
        new GenericLevel(18, 5, new LevelTaskData(OperationType.SUBTRACT, 9), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, 6), new LevelTaskData(OperationType.DIVIDE, 9), 0, 10, new int[] { 3, 6, 8 }, 50, LevelType.PACK1, false);
        new GenericLevel(5, 11, new LevelTaskData(OperationType.SUBTRACT, 6), new LevelTaskData(OperationType.DIVIDE, 2), new LevelTaskData(OperationType.DIVIDE, 5), new LevelTaskData(OperationType.DIVIDE, -1), 0, 10, new int[] { 3, 4, 5 }, 50, LevelType.PACK1, false);
        new GenericLevel(7, 2, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.ADDITION, 3),  new LevelTaskData(OperationType.SUBTRACT, 4), new LevelTaskData(OperationType.MULTIPLY, 1), 0, 10, new int[] { 3, 4, 10 }, 50, LevelType.PACK1, false);
        // The second row whose starting integers are both negative, -21 and -34. Its task list
        // ends on MULTIPLY -1.
        new GenericLevel(-21, -34, new LevelTaskData(OperationType.ADDITION, 19), new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.SUBTRACT, 16), new LevelTaskData(OperationType.MULTIPLY, -1), 0, 10, new int[] { 3, 5, 7 }, 50, LevelType.PACK1, false);
        new GenericLevel(12, 4, new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.DIVIDE, 2), new LevelTaskData(OperationType.DIVIDE, 7), 0, 10, new int[] { 3, 4, 5 }, 50, LevelType.PACK1, false);
        new GenericLevel(4, 12, new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.DIVIDE, 9), new LevelTaskData(OperationType.DIVIDE, 7), 0, 10, new int[] { 3, 8, 9 }, 50, LevelType.PACK1, false);
        new GenericLevel(10, 12, new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.MULTIPLY, 2 ), new LevelTaskData(OperationType.MULTIPLY, -1 ), new LevelTaskData(OperationType.DIVIDE, -1), 0, 10, new int[] { 4, 5, 6 }, 50, LevelType.PACK1, false);
        new GenericLevel(17, 5, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.MULTIPLY, 10), new LevelTaskData(OperationType.DIVIDE, 7), 0, 10, new int[] { 5, 6, 7 }, 50, LevelType.PACK1, false);
        new GenericLevel(10, 17, new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.SUBTRACT, 4), new LevelTaskData(OperationType.MULTIPLY, 10), 0, 10, new int[] { 7, 8, 9}, 50, LevelType.PACK1, false);
        // The second integer is -14, and the last task is MULTIPLY -1. MULTIPLY -1 and DIVIDE -1
        // are common in the pack and are passed like any other task.
        new GenericLevel(24, -14, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.SUBTRACT, 4), new LevelTaskData(OperationType.SUBTRACT, 14), new LevelTaskData(OperationType.MULTIPLY, -1), 0, 10, new int[] { 3, 4, 5}, 50, LevelType.PACK1, false);
        new GenericLevel(5, 9, new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.SUBTRACT, 9), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.MULTIPLY, 9), 0, 10, new int[] { 5, 7, 8 }, 50, LevelType.PACK1, false);
        new GenericLevel(31, 25, new LevelTaskData(OperationType.ADDITION, 17), new LevelTaskData(OperationType.SUBTRACT, 16), new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.MULTIPLY, -1), 0, 10, new int[] { 5, 6, 7 }, 50, LevelType.PACK1, false);
        new GenericLevel(18, 16, new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.MULTIPLY, 1), new LevelTaskData(OperationType.MULTIPLY, 4), new LevelTaskData(OperationType.MULTIPLY, -1), 0, 10, new int[] { 3, 5, 6}, 50, LevelType.PACK1, false);
        new GenericLevel(1, 18, new LevelTaskData(OperationType.ADDITION, 6), new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.MULTIPLY, 10), 0, 10, new int[] { 5, 6, 7 }, 50, LevelType.PACK1, false);
        new GenericLevel(5, 13, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.SUBTRACT, 10), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 2), 0, 10, new int[] { 4, 5, 6}, 50, LevelType.PACK1, false);
        // MULTIPLY 1 sits among this row's tasks. The array { 5, 9, 12 } uses wider gaps than the
        // consecutive values most pack rows use.
        new GenericLevel(8, 14, new LevelTaskData(OperationType.SUBTRACT, 6), new LevelTaskData(OperationType.MULTIPLY, 1), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.MULTIPLY, 6), 0, 10, new int[] { 5, 9, 12 }, 50, LevelType.PACK1, false);
        new GenericLevel(8, 1, new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.MULTIPLY, -1), new LevelTaskData(OperationType.MULTIPLY, 6), new LevelTaskData(OperationType.DIVIDE, 7), 0, 10, new int[] { 4, 6, 7}, 50, LevelType.PACK1, false);
        new GenericLevel(9, 1, new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.DIVIDE, 2), 0, 10, new int[] { 3, 4, 5 }, 50, LevelType.PACK1, false);
        new GenericLevel(2, 7, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.MULTIPLY, 9), new LevelTaskData(OperationType.DIVIDE, 6), new LevelTaskData(OperationType.DIVIDE, 1), 0, 10, new int[] { 4, 6, 7 }, 50, LevelType.PACK1, false);
        new GenericLevel(7, 19, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.DIVIDE, 1), 0, 10, new int[] { 3, 4, 6 }, 50, LevelType.PACK1, false);
        new GenericLevel(13, 2, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.SUBTRACT, 10), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.MULTIPLY, 5), 0, 10, new int[] { 4, 5, 6 }, 50, LevelType.PACK1, false);
        new GenericLevel(6, 8, new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.MULTIPLY, 8), new LevelTaskData(OperationType.DIVIDE, 3), 0, 10, new int[] { 4, 5, 6 }, 50, LevelType.PACK1, false);
        new GenericLevel(8, 15, new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.MULTIPLY, 7), new LevelTaskData(OperationType.DIVIDE, 5), 0, 10, new int[] { 5, 7, 9 }, 50, LevelType.PACK1, false);
        new GenericLevel(2, 5, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.DIVIDE, 2), 0, 10, new int[] { 3, 4, 5 }, 50, LevelType.PACK1, false);
        new GenericLevel(1, 13, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.ADDITION, 6), new LevelTaskData(OperationType.MULTIPLY, 10), new LevelTaskData(OperationType.MULTIPLY, 3), 0, 10, new int[] { 2, 4, 6 }, 50, LevelType.PACK1, false);
        new GenericLevel(9, 15, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.SUBTRACT, 4), new LevelTaskData(OperationType.MULTIPLY, 4 ), 0, 10, new int[] { 4, 6, 7 }, 50, LevelType.PACK1, false);
        new GenericLevel(6, 16, new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.DIVIDE, 3 ), 0, 10, new int[] { 6, 7, 8 }, 50, LevelType.PACK1, false);
        new GenericLevel(10, 6, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.MULTIPLY, 7), 0, 10, new int[] { 4, 9, 12 }, 50, LevelType.PACK1, false);
        new GenericLevel(16, 15, new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.MULTIPLY, 8), new LevelTaskData(OperationType.DIVIDE, 5), 0, 10, new int[] { 5, 8, 9 }, 50, LevelType.PACK1, false);
        new GenericLevel(4, 12, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.SUBTRACT, 6), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.MULTIPLY, 5), 0, 10, new int[] { 3, 5, 6 }, 50, LevelType.PACK1, false);
        new GenericLevel(2, 11, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.SUBTRACT, 10), new LevelTaskData(OperationType.DIVIDE, -1), new LevelTaskData(OperationType.DIVIDE, 1), 0, 10, new int[] { 4, 5, 6 }, 50, LevelType.PACK1, false);
        new GenericLevel(5, 1, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.ADDITION, 6), new LevelTaskData(OperationType.MULTIPLY, -1), new LevelTaskData(OperationType.DIVIDE, 1), 0, 10, new int[] { 2, 4, 6 }, 50, LevelType.PACK1, false);
        new GenericLevel(10, 4, new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.SUBTRACT, 4), new LevelTaskData(OperationType.SUBTRACT, 10), new LevelTaskData(OperationType.MULTIPLY, 8), 0, 10, new int[] { 5, 6, 7 }, 50, LevelType.PACK1, false);
        new GenericLevel(9, 10, new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.MULTIPLY, 8), new LevelTaskData(OperationType.DIVIDE, -1), new LevelTaskData(OperationType.DIVIDE, 2), 0, 10, new int[] { 5, 6, 7 }, 50, LevelType.PACK1, false);
        new GenericLevel(15, 5, new LevelTaskData(OperationType.ADDITION, 5), new LevelTaskData(OperationType.MULTIPLY, 8), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.DIVIDE, 5), 0, 10, new int[] { 3, 4, 9 }, 50, LevelType.PACK1, false);
        new GenericLevel(5, 7, new LevelTaskData(OperationType.SUBTRACT, 5), new LevelTaskData(OperationType.MULTIPLY, 8), new LevelTaskData(OperationType.MULTIPLY, 10), new LevelTaskData(OperationType.DIVIDE, 5), 0, 10, new int[] { 3, 5, 7 }, 50, LevelType.PACK1, false);
        new GenericLevel(20, 16, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.MULTIPLY, 1), new LevelTaskData(OperationType.DIVIDE, 2), new LevelTaskData(OperationType.DIVIDE, -1), 0, 10, new int[] { 5, 6, 7 }, 50, LevelType.PACK1, false);
        new GenericLevel(5, 20, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.SUBTRACT, 2), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.DIVIDE, -1), 0, 10, new int[] { 4, 5, 6 }, 50, LevelType.PACK1, false);
        new GenericLevel(1, 8, new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.MULTIPLY, 6), new LevelTaskData(OperationType.DIVIDE, 3), new LevelTaskData(OperationType.DIVIDE, 9), 0, 10, new int[] { 3, 4, 5 }, 50, LevelType.PACK1, false);
        new GenericLevel(9, 1, new LevelTaskData(OperationType.ADDITION, 4), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.MULTIPLY, 4), new LevelTaskData(OperationType.DIVIDE, 3), 0, 10, new int[] { 2, 3, 4 }, 50, LevelType.PACK1, false);
        new GenericLevel(7, 14, new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.MULTIPLY, 8), new LevelTaskData(OperationType.DIVIDE, 10), 0, 10, new int[] { 5, 7, 8 }, 50, LevelType.PACK1, false);
        new GenericLevel(5, 8, new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.SUBTRACT, 6), new LevelTaskData(OperationType.MULTIPLY, 2), 0, 10, new int[] { 3, 4, 5 }, 50, LevelType.PACK1, false);
        // Three ADDITION tasks and one SUBTRACT, with no MULTIPLY or DIVIDE. The four tasks still
        // reach the constructor as four separate LevelTaskData values.
        new GenericLevel(2, 18, new LevelTaskData(OperationType.ADDITION, 6), new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.SUBTRACT, 4), 0, 10, new int[] { 3, 4, 5 }, 50, LevelType.PACK1, false);
        new GenericLevel(7, 20, new LevelTaskData(OperationType.SUBTRACT, 10), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.MULTIPLY, 10), new LevelTaskData(OperationType.DIVIDE, 1), 0, 10, new int[] { 5, 6, 8 }, 50, LevelType.PACK1, false);
        new GenericLevel(0, 7, new LevelTaskData(OperationType.ADDITION, 1), new LevelTaskData(OperationType.MULTIPLY, 3), new LevelTaskData(OperationType.MULTIPLY, 10), new LevelTaskData(OperationType.DIVIDE, 10), 0, 10, new int[] { 4, 6, 7 }, 50, LevelType.PACK1, false);
        new GenericLevel(4, 7, new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.DIVIDE, 10), 0, 10, new int[] { 5, 6, 7 }, 50, LevelType.PACK1, false);
        new GenericLevel(11, 13, new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.SUBTRACT, 4), new LevelTaskData(OperationType.DIVIDE, 5), new LevelTaskData(OperationType.DIVIDE, -1), 0, 10, new int[] { 3, 4, 5 }, 50, LevelType.PACK1, false);
        new GenericLevel(3, 20, new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.MULTIPLY, 4), new LevelTaskData(OperationType.DIVIDE, 9), 0, 10, new int[] { 2, 5, 7 }, 50, LevelType.PACK1, false);
        // Two ADDITION and two SUBTRACT tasks, so no multiplication or division appears in this
        // row.
        new GenericLevel(13, 9, new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.ADDITION, 6), new LevelTaskData(OperationType.SUBTRACT, 8), new LevelTaskData(OperationType.SUBTRACT, 6), 0, 10, new int[] { 3, 4, 5 }, 50, LevelType.PACK1, false);
        new GenericLevel(0, 13, new LevelTaskData(OperationType.ADDITION, 6), new LevelTaskData(OperationType.SUBTRACT, 7), new LevelTaskData(OperationType.MULTIPLY, 8), new LevelTaskData(OperationType.DIVIDE, -1), 0, 10, new int[] { 3, 4, 5 }, 50, LevelType.PACK1, false);
        new GenericLevel(19, 2, new LevelTaskData(OperationType.ADDITION, 7), new LevelTaskData(OperationType.ADDITION, 2), new LevelTaskData(OperationType.MULTIPLY, 2), new LevelTaskData(OperationType.DIVIDE, 8), 0, 10, new int[] { 7, 8, 9 }, 50, LevelType.PACK1, false);
        new GenericLevel(16, 11, new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.DIVIDE, 7), new LevelTaskData(OperationType.DIVIDE, 4), 0, 10, new int[] { 3, 6, 9 }, 50, LevelType.PACK1, false);
        new GenericLevel(5, 6, new LevelTaskData(OperationType.ADDITION, 10), new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.SUBTRACT, 6), new LevelTaskData(OperationType.DIVIDE, 8), 0, 10, new int[] { 4, 6, 7 }, 50, LevelType.PACK1, false);
        new GenericLevel(13, 0, new LevelTaskData(OperationType.ADDITION, 3), new LevelTaskData(OperationType.ADDITION, 9), new LevelTaskData(OperationType.SUBTRACT, 10), new LevelTaskData(OperationType.DIVIDE, 2), 0, 10, new int[] { 5, 6, 7 }, 50, LevelType.PACK1, false);
        new GenericLevel(17, 2, new LevelTaskData(OperationType.ADDITION, 8), new LevelTaskData(OperationType.SUBTRACT, 1), new LevelTaskData(OperationType.MULTIPLY, 9), new LevelTaskData(OperationType.DIVIDE, 3), 0, 10, new int[] { 6, 7, 8 }, 50, LevelType.PACK1, false);
        new GenericLevel(16, 3, new LevelTaskData(OperationType.SUBTRACT, 3), new LevelTaskData(OperationType.MULTIPLY, 5), new LevelTaskData(OperationType.MULTIPLY, 6), new LevelTaskData(OperationType.DIVIDE, 4), 0, 10, new int[] { 4, 6, 7 }, 50, LevelType.PACK1, false);
        // Last row of the pack and of the file, with four additive tasks: ADDITION 14 and 20,
        // SUBTRACT 11 and 20, and second integer -31. No constructor in this class runs after this
        // one during Awake.
        new GenericLevel(9, -31, new LevelTaskData(OperationType.ADDITION, 14), new LevelTaskData(OperationType.ADDITION, 20), new LevelTaskData(OperationType.SUBTRACT, 11), new LevelTaskData(OperationType.SUBTRACT, 20), 0, 10, new int[] { 2, 8, 10 }, 50, LevelType.PACK1, false);


    }
}
