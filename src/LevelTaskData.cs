/*
 * Turns an operation type and an integer operand into a display label and a callable Task that
 * applies that operation to a long through Helpers. Both are computed once in the constructor from
 * the stored fields and returned unchanged afterwards. GenericLevel holds one of these per swipe
 * direction.
 */
using UnityEngine;

public class LevelTaskData {

    private OperationType operationType;
    private int operand;
    private string label;
    private Task task;

    public LevelTaskData(OperationType operationType, int operand) {
        this.operationType = operationType;
        this.operand = operand;
        // Both initializers read operationType and operand, so these fields must be assigned
        // first.
        this.label = initializeLabel();
        this.task = initializeTask();
    }

    /// <summary>
    /// Each delegate captures the operand. An operation type outside the four handled cases yields
    /// a null task.
    /// </summary>
    private Task initializeTask() {
        switch (operationType) {
            case OperationType.ADDITION:
                return delegate(long currentNumber) {
                    return Helpers.add(currentNumber, operand);
                };
            case OperationType.DIVIDE:
                return delegate(long currentNumber) {
                    return Helpers.divide(currentNumber, operand);
                };
            case OperationType.MULTIPLY:
                return delegate(long currentNumber) {
                    return Helpers.multiply(currentNumber, operand);
                };
            case OperationType.SUBTRACT:
                return delegate(long currentNumber) {
                    return Helpers.subtract(currentNumber, operand);
                };
        }
        return null;
    }

    /// <summary>
    /// Builds the symbol, a space, then the operand. For example, ADDITION with 5 gives "+ 5". A
    /// negative operand is shown in brackets without its sign, so SUBTRACT with -3 gives "- ( - 3
    /// )".
    /// </summary>
    private string initializeLabel() {
        string label = string.Empty;
        switch (operationType) {
            case OperationType.ADDITION:
                label += '+';
                break;
            case OperationType.DIVIDE:
                label += '÷';
                break;
            case OperationType.MULTIPLY:
                label += 'x';
                break;
            case OperationType.SUBTRACT:
                label += '-';
                break;
        }

        label += " ";
        if (operand < 0) {
            label += "( - " + operand * -1 + " )";
        } else {
            label += operand;
        }
        return label;
    }

    public Task getTask() {
        return task;
    }

    public string getLabel() {
        return label;
    }
}
