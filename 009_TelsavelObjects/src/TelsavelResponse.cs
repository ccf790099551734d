/*
 * Carries a call's outcome as an ErrorCode plus optional result bytes, built either directly or by
 * parsing a raw reply.
 */
using System;
using System.Data;
using System.Text;
using System.ServiceProcess;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data.SqlClient;
using log4net;
using MelveTor;
using MelveTor.Tools;
using System.ServiceModel;

namespace Telsavel.Objects
{
    public class TelsavelResponse
    {
        public ErrorCode ErrorCode { get; private set; }

        public byte[] Result { get; private set; }

        public TelsavelResponse(byte[] result)
        {
            // The first six bytes are a header. A first byte of 1 marks an error whose ASCII
            // message follows the header; otherwise the bytes after the header become Result, so a
            // 10-byte reply gives a 4-byte Result.
            int startOfResultPacket = 6;
            if (result.Length > 0 && result[0] == 1)
            {
                string message = string.Empty;
                if (result.Length > 1)
                    message = System.Text.ASCIIEncoding.ASCII.GetString(result, startOfResultPacket, result.Length - startOfResultPacket);
                this.ErrorCode = new ErrorCode(false, message);
            }
            else
            {
                this.ErrorCode = new ErrorCode();
                this.Result = new byte[result.Length - startOfResultPacket];
                Array.Copy(result, startOfResultPacket, this.Result, 0, result.Length - startOfResultPacket);
            }
        }

        public TelsavelResponse(ErrorCode errorCode, byte[] result)
        {
            this.ErrorCode = errorCode;
            this.Result = result;
        }

    }
}
