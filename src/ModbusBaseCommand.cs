/*
 * Abstract base for MODBUS commands that fixes the send prefix to # and the receive prefix to d,
 * leaving subclasses to supply the logging-enable, description and units fields.
 */
using Valmebex.Logger.DeltaSeries.Fields;

namespace Valmebex.Logger.DeltaSeries.Commands
{
    /// <summary>
    /// MODBUS base class
    /// </summary>
    public abstract class ModbusBaseCommand : DeltaCommand
    {

        public abstract FieldFlag LoggingEnable { get; }
        public abstract FieldLoggingFunctionEnum ChannelDescriptionEnum { get; }
        public abstract FieldUnits UnitsEnum { get; }

        public ModbusBaseCommand(string commandPrefix)
            : base(commandPrefix, "#", "d")
        {

        }
    }
}
