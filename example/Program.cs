/*
 * Builds and prints a logging-period command, then prints the information query and reads a sample
 * reply. Exits with 1 when the reply is refused, and with 0 after printing four of its values.
 */
using System;
using Valmebex.Logger.DeltaSeries.Commands;

// Builds the command that sets a logging period, then reads a logger's information reply.
LoggingControl logging = new LoggingControl("#", "d");
logging.LoggingStart = new DateTime(2026, 8, 1, 9, 30, 0);
logging.LoggingEnd = new DateTime(2026, 8, 31, 17, 45, 0);
Console.WriteLine(logging.ToString(CommandFormat.Normal));

LoggerInformation information = new LoggerInformation();
Console.WriteLine(information.ToString(CommandFormat.Normal));
string reply = "dLI=DELTA-4,16.5,1,2.10,1.02,3.4,SN12345,2,1;0,8,64MB,12,3,0,2";
CommandFormatErrorReport error;
// Parse runs only after VerifyResponse has matched the "dLI" start of the reply; error is not used
// here.
if (!information.VerifyResponse(reply) || !information.Parse(reply, out error))
{
    Console.WriteLine("The reply could not be read.");
    return 1;
}
Console.WriteLine("Type {0}, serial {1}, {2} digital channels, compressed messages: {3}",
    information.LoggerType.Value, information.SerialNumber.Value,
    information.DigitalChannels.Value, information.CanCompressMessages);
return 0;
