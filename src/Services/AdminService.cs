/*
 * Recognises the reserved internal admin email by trimming and lower-casing the input before
 * comparing, so spacing or case variants match while null or blank input never does.
 */
using System;
using Microsoft.Data.Sqlite;
using GestaoFinanceira.Data;
using GestaoFinanceira.Models;

namespace GestaoFinanceira.Services
{
    public static class AdminService
    {
        public const string EmailAdminInterno = "admin@gestao.local";

        public static bool EmailReservado(string email)
        {
            return !string.IsNullOrWhiteSpace(email) &&
                   email.Trim().ToLowerInvariant() == EmailAdminInterno;
        }
    }
}
