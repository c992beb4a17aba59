UPDATE DbVersion SET Major = 10, Minor = 12, Build = 9724;
